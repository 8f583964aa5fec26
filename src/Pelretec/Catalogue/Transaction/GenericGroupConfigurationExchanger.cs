/*
 * Reads and writes the GenericGroupManager's three-level tree of generic type groups, generic
 * types and symbol keys as nested XML elements, each with Name and Description attributes. Read
 * streams elements in document order and attaches each one to the most recent element of the level
 * above. Nesting in the file is therefore inferred from order, not from parent elements. Read
 * replaces the manager field with a newly built one. Write emits the current field and skips when
 * it is null.
 */
using System;
using System.Xml;
using Pelretec.FrameWork;
using Pelretec.Forms;

namespace Pelretec.Catalogue.Transaction
{
    public class GenericGroupConfigurationExchanger : PersistenceExchanger
    {
        #region attributes

        public GenericGroupManager GenericGroupMgr;

        #endregion

        #region ctor

        public GenericGroupConfigurationExchanger(GenericGroupManager theGenericGroupMgr)
        {
            GenericGroupMgr = theGenericGroupMgr;
        }

        #endregion

        #region interface

        public override void Read(string uri)
        {
            // Declared outside the try so that finally can close the reader whether reading
            // finishes or throws.
            XmlReader reader = null;
            try
            {
                GenericGroupMgr = new GenericGroupManager();
                GenericGroupMgr.GenericGroupList.Clear();

                reader = XmlReader.Create(uri);
                GenericTypeGroup genericTypeGroup = null;
                GenericType genericType = null; 
                SymbolKey symbolKey = null;

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.LocalName == "GenericTypeGroup")
                        {
                            // This group becomes the current one. The GenericType elements that
                            // follow are added to it until the next group appears.
                            genericTypeGroup = new GenericTypeGroup();
                            genericTypeGroup.Name = reader.GetAttribute("Name");
                            genericTypeGroup.Description = reader.GetAttribute("Description");

                            GenericGroupMgr.GenericGroupList.Add(genericTypeGroup);
                        }
                        else if (reader.LocalName == "GenericType")
                        {
                            genericType = new GenericType();
                            genericType.Name = reader.GetAttribute("Name");
                            genericType.Description = reader.GetAttribute("Description");

                            // A GenericType that comes before any GenericTypeGroup leaves
                            // genericTypeGroup null. This line then throws, and the read stops
                            // with only the groups built so far.
                            genericTypeGroup.GenericTypeList.Add(genericType);
                        }
                        else if (reader.LocalName == "SymbolKey")
                        {
                            symbolKey = new SymbolKey();
                            symbolKey.Name = reader.GetAttribute("Name");
                            symbolKey.Description = reader.GetAttribute("Description");

                            // A symbol key attaches to the latest GenericType even when that type
                            // belongs to an earlier group, which happens if the current group has
                            // no types yet.
                            genericType.SymbolKeyList.Add(symbolKey);
                        }
					}
				}
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
		}

		public override void Write(string uri)
		{
			try
			{
				// When there is no manager, no file is created.
				if (GenericGroupMgr == null)
				{
					return;
				}
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.IndentChars = "    ";

				XmlWriter writer = XmlWriter.Create(uri, settings);

				writer.WriteStartDocument();

				writer.WriteStartElement("GenericTypeGroups");

				foreach (GenericTypeGroup group in GenericGroupMgr.GenericGroupList)
				{
					writer.WriteStartElement("GenericTypeGroup");
					writer.WriteAttributeString("Name", group.Name);
					writer.WriteAttributeString("Description", group.Description);
					
					foreach(GenericType genericType in group.GenericTypeList)
					{
						writer.WriteStartElement("GenericType");
						writer.WriteAttributeString("Name", genericType.Name);
						writer.WriteAttributeString("Description", genericType.Description);

						foreach(SymbolKey symbolKey in genericType.SymbolKeyList)
						{
							writer.WriteStartElement("SymbolKey");
							writer.WriteAttributeString("Name", symbolKey.Name);
							writer.WriteAttributeString("Description", symbolKey.Description);

                            writer.WriteEndElement();
						}

						writer.WriteEndElement();
					}

					writer.WriteEndElement();
				}

				writer.WriteEndElement();

				writer.WriteEndDocument();
				writer.Flush();
				writer.Close();
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

		public override string Filter
		{
			get
			{
				return DefaultFilter;
			}
		}

		#endregion

		#region constants

		public static readonly string DefaultFilter = "Generic group config files (*.ggc)|*.ggc";

		#endregion
	}
}
