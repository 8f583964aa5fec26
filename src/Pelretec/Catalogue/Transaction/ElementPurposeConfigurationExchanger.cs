/*
 * Persists an ElementPurposeManager as XML in two sections: the purposes defined for each element
 * type, and, for each purpose, the other purposes permitted with it. Element types are stored by
 * name and looked up through ElementTypeManager.Instance on read. A purpose is identified by its
 * element type name plus its purpose name. Read must build every purpose from the first section
 * before it handles the second, because permissible links are resolved by looking purposes up in
 * the newly built manager. Errors in either method go to ErrorManager.Error.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Pelretec.FrameWork;
using Pelretec.Forms;
using Pelretec.FrameWork.ClassRelation;

namespace Pelretec.Catalogue.Transaction
{
	public class ElementPurposeConfigurationExchanger : PersistenceExchanger
	{
		#region attributes

		/// <summary>
		/// Read replaces this with a new manager. Write does nothing while the field is null.
		/// </summary>
		public ElementPurposeManager ElementPurposeMgr;

		#endregion

		#region ctor

		public ElementPurposeConfigurationExchanger(ElementPurposeManager theElementPurposeMgr)
		{
			ElementPurposeMgr = theElementPurposeMgr;
		}

		#endregion

		#region interface

		public override void Read(string uri)
		{
			try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver set, the XmlDocument does not fetch external resources, such as
                // DTDs, that the file refers to.
                xmlDoc.XmlResolver = null;
                using (System.IO.StreamReader streamreader = new System.IO.StreamReader(uri))
                {
                    xmlDoc.Load(streamreader);
                }

                // The path is relative to the document element, so it selects the children of the
                // ElementPurposes section that Write places under its root.
                string xPath = "ElementPurposes/*";

                ElementPurposeMgr = new ElementPurposeManager();
                XmlNodeList list = null;
                ElementType elementType = null;
                List<ElementPurpose> destines = null;
                XmlAttributeCollection xac = null;

                XmlNodeList nodes = xmlDoc.DocumentElement.SelectNodes(xPath);
                foreach (XmlNode node in nodes)
                {
                    // Indexing Attributes["Name"] throws when a type node has no Name attribute,
                    // and that aborts the read.
                    elementType = ElementTypeManager.Instance.GetElementType(node.Attributes["Name"].Value);
                    list = node.SelectNodes("Purpose");
                    destines = new List<ElementPurpose>();
                    foreach (XmlNode purposeNode in list)
                    {
                        xac = purposeNode.Attributes;
                        // Purpose nodes without attributes are skipped.
                        if (xac != null && xac.Count >= 1)
                        {
                            ElementPurpose destine = new ElementPurpose(elementType);
                            destine.PurposeName = xac["Name"].Value;
                            destine.PurposeDescription = xac["Description"].Value;
                            destines.Add(destine);
                        }
                    }

                    // An unknown type name gives null here, so its purposes are still built but
                    // then dropped. Dictionary.Add throws on a repeated type name, which ends the
                    // read with only the earlier types loaded.
                    if (elementType != null)
                    {
                        ElementPurposeMgr.ElementPurposeDictionary.Add(elementType, destines);
                    }
                }

                // This second pass runs only after the dictionary is complete. That lets
                // GetPurpose find both a purpose and the purposes it permits, including ones that
                // appear later in the file.
                nodes = xmlDoc.DocumentElement.SelectNodes("PermissiblePurposes/*");
                foreach (XmlNode node in nodes)
                {
                    xac = node.Attributes;
                    if (xac != null && xac.Count >= 1)
                    {
                        elementType = ElementTypeManager.Instance.GetElementType(xac["ElementType"].Value);
                        ElementPurpose purpose = ElementPurposeMgr.GetPurpose(elementType, xac["PurposeName"].Value);

                        list = node.SelectNodes("PermissiblePurpose");
                        foreach (XmlNode permissiblePurposeNode in list)
                        {
                            // xac is reused here, which is fine because the outer node's
                            // attributes are no longer needed once purpose has been found.
                            xac = permissiblePurposeNode.Attributes;
                            if (xac != null && xac.Count >= 1)
                            {
                                elementType = ElementTypeManager.Instance.GetElementType(xac["ElementType"].Value);
                                ElementPurpose permissiblePurpose = ElementPurposeMgr.GetPurpose(elementType, xac["PurposeName"].Value);
                                purpose.AddPermissiblePurpose(permissiblePurpose); 
                            }
                        }
                    }
                }
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
		}

        public override void Write(string uri)
        {
            try
            {
                // When there is no manager, nothing is written and no file is created.
                if (ElementPurposeMgr == null)
                {
                    return;
                }

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "    ";

                XmlWriter writer = XmlWriter.Create(uri, settings);

                writer.WriteStartDocument();

                writer.WriteStartElement("ElementPurposesRelationship");

                writer.WriteStartElement("ElementPurposes");

                foreach (KeyValuePair<ElementType, List<ElementPurpose>> kvp in ElementPurposeMgr.ElementPurposeDictionary)
                {
                    writer.WriteStartElement("ElementType");
                    writer.WriteAttributeString("Name", kvp.Key.Name);

                    foreach (ElementPurpose purpose in kvp.Value)
                    {
                        writer.WriteStartElement("Purpose");
                        writer.WriteAttributeString("Name", purpose.PurposeName);
                        writer.WriteAttributeString("Description", purpose.PurposeDescription);

                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();

                writer.WriteStartElement("PermissiblePurposes");

                // Every purpose gets an ElementPurpose element, even one with no permissible
                // purposes. Such an element reads back with no links added.
                foreach (ElementPurpose purpose in ElementPurposeMgr.GetPurposes())
                {
                    writer.WriteStartElement("ElementPurpose");
                    writer.WriteAttributeString("ElementType", purpose.ElementTypeName);
                    writer.WriteAttributeString("PurposeName", purpose.PurposeName);

                    foreach (ElementPurpose permissiblePurpose in purpose.PermissiblePurposes)
                    {
                        writer.WriteStartElement("PermissiblePurpose");
                        writer.WriteAttributeString("ElementType", permissiblePurpose.ElementTypeName);
                        writer.WriteAttributeString("PurposeName", permissiblePurpose.PurposeName);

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

		public static readonly string DefaultFilter = "Element purposes config files (*.epc)|*.epc";

		#endregion
	}
}
