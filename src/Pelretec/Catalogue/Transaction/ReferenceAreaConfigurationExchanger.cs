/*
 * Saves and restores the seven owner references of a ReferenceData object as attributes of a
 * single ReferenceData XML element. Write stores each non-null owner as the text of its Id. Read
 * turns each stored id back into an object through the PersistAccessor of the active project's
 * Catalogue module. Reading therefore needs an open project whose catalogue holds those objects.
 * An owner that was null when written has no attribute and reads back as null.
 */
using System;
using System.Xml;
using Pelretec.FrameWork;
using Pelretec.Forms;

namespace Pelretec.Catalogue.Transaction
{
	public class ReferenceAreaConfigurationExchanger : PersistenceExchanger
	{
		#region attributes

		/// <summary>
		/// Read replaces this with a new ReferenceData, so callers must take the result from this
		/// field.
		/// </summary>
		public ReferenceData ReferenceAreaConfig;

		#endregion

		#region ctor

		public ReferenceAreaConfigurationExchanger(ReferenceData theReferenceAreaConfig)
		{
			ReferenceAreaConfig = theReferenceAreaConfig;
		}

		#endregion

		#region interface

		public override void Read(string uri)
		{
			XmlReader reader = null;
			try
			{
				ReferenceAreaConfig = new ReferenceData();

                reader = XmlReader.Create(uri);

                string strTemp = null;
                // The accessor turns stored ids back into objects. It comes from the Catalogue
                // module of the active project, which is opened by the name PelretecEnumConverter
                // gives for PelretecEnum.Catalogue.
                Module module = Application.Instance().ActiveProject.OpenModule(PelretecEnumConverter.ToString(PelretecEnum.Catalogue));
                PersistAccessor accessor = module.Accessor;
                
                while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "ReferenceData")
					{
						// Every owner follows the same rule: a non-empty attribute is parsed as an
						// ObjectId and fetched through the accessor, while a missing or empty one
						// sets the owner to null. For example, if Write ran with only BoltSetOwner
						// set, the file has one attribute, and Read then sets the other six owners
						// to null.
						strTemp = reader.GetAttribute("PropertyDefinitionSetStorage");
						if (strTemp != null && strTemp.Length > 0)
						{
                            ReferenceAreaConfig.PropertyDefinitionSetOwner = accessor.Get(new ObjectId(strTemp));
						}
						else
						{
							ReferenceAreaConfig.PropertyDefinitionSetOwner = null;
						}

						strTemp = reader.GetAttribute("PointPortSetStorage");
						if (strTemp != null && strTemp.Length > 0)
						{
							ReferenceAreaConfig.PointPortSetOwner = accessor.Get(new ObjectId(strTemp));
						}
						else
						{
							ReferenceAreaConfig.PointPortSetOwner = null;
						}

						strTemp = reader.GetAttribute("PlusGeometrySetStorage");
						if (strTemp != null && strTemp.Length > 0)
						{
							ReferenceAreaConfig.PlusGeometrySetOwner = accessor.Get(new ObjectId(strTemp));
						}
						else
						{
							ReferenceAreaConfig.PlusGeometrySetOwner = null;
						}

						strTemp = reader.GetAttribute("MinusGeometrySetStorage");
						if (strTemp != null && strTemp.Length > 0)
						{
							ReferenceAreaConfig.MinusGeometrySetOwner = accessor.Get(new ObjectId(strTemp));
						}
						else
						{
							ReferenceAreaConfig.MinusGeometrySetOwner = null;
						}

						strTemp = reader.GetAttribute("BoltSetStorage");
						if (strTemp != null && strTemp.Length > 0)
						{
							ReferenceAreaConfig.BoltSetOwner = accessor.Get(new ObjectId(strTemp));
						}
						else
						{
							ReferenceAreaConfig.BoltSetOwner = null;
						}

						strTemp = reader.GetAttribute("DetailTextStorage");
						if (strTemp != null && strTemp.Length > 0)
						{
							ReferenceAreaConfig.DetailTextOwner = accessor.Get(new ObjectId(strTemp));
						}
						else
						{
							ReferenceAreaConfig.DetailTextOwner = null;
						}

						strTemp = reader.GetAttribute("MaterialTextStorage");
						if (strTemp != null && strTemp.Length > 0)
						{
							ReferenceAreaConfig.MaterialTextOwner = accessor.Get(new ObjectId(strTemp));
						}
						else
						{
							ReferenceAreaConfig.MaterialTextOwner = null;
						}

						// Only the first ReferenceData element is used. Returning here still runs
						// finally, which closes the reader.
						return;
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
				if (ReferenceAreaConfig == null)
				{
					return;
				}
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.IndentChars = "    ";

				XmlWriter writer = XmlWriter.Create(uri, settings);

				writer.WriteStartDocument();

				writer.WriteStartElement("ReferenceData");
				
				// Null owners are left out instead of being written empty, and Read treats a
				// missing attribute as null.
				if (ReferenceAreaConfig.PropertyDefinitionSetOwner != null)
				{
					writer.WriteAttributeString("PropertyDefinitionSetStorage", ReferenceAreaConfig.PropertyDefinitionSetOwner.Id.ToString());
				}

				if (ReferenceAreaConfig.PointPortSetOwner != null)
				{
					writer.WriteAttributeString("PointPortSetStorage", ReferenceAreaConfig.PointPortSetOwner.Id.ToString());
				}

				if (ReferenceAreaConfig.PlusGeometrySetOwner != null)
				{
					writer.WriteAttributeString("PlusGeometrySetStorage", ReferenceAreaConfig.PlusGeometrySetOwner.Id.ToString());
				}

				if (ReferenceAreaConfig.MinusGeometrySetOwner != null)
				{
					writer.WriteAttributeString("MinusGeometrySetStorage", ReferenceAreaConfig.MinusGeometrySetOwner.Id.ToString());
				}

				if (ReferenceAreaConfig.BoltSetOwner != null)
				{
					writer.WriteAttributeString("BoltSetStorage", ReferenceAreaConfig.BoltSetOwner.Id.ToString());
				}

				if (ReferenceAreaConfig.DetailTextOwner != null)
				{
					writer.WriteAttributeString("DetailTextStorage", ReferenceAreaConfig.DetailTextOwner.Id.ToString());
				}

				if (ReferenceAreaConfig.MaterialTextOwner != null)
				{
					writer.WriteAttributeString("MaterialTextStorage", ReferenceAreaConfig.MaterialTextOwner.Id.ToString());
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

		public static readonly string DefaultFilter = "Ref area config files (*.rac)|*.rac";

		#endregion
	}
}
