/*
 * Loads and saves a ParagonConfiguration as an XML document whose ParagonConfig element carries
 * four configuration URIs as attributes. Read replaces the held configuration with a new one and
 * fills each URI from the first ParagonConfig element. A missing or empty attribute falls back to
 * the matching value of ParagonConfiguration.Instance. Write emits the same four attributes as
 * indented XML, and both methods pass any exception to ErrorManager.Error instead of throwing.
 */
using Pelretec.Forms;
using System;
using Pelretec.FrameWork;
using System.Xml;
namespace Pelretec.Catalogue.Transaction
{
	public class ParagonConfigurationExchanger : PersistenceExchanger
	{
		public static readonly string DefaultFilter = "Paragon config files (*.pc)|*.pc";
		public ParagonConfiguration ParagonConfig;
		public ParagonConfigurationExchanger(ParagonConfiguration theParagonConfig)
		{
			ParagonConfig = theParagonConfig;
		}
		public override void Read(string uri)
		{
			XmlReader xmlReader = null;
			try
			{
				// The field is replaced before the file is opened, so a read that fails leaves it
				// holding a new, unfilled configuration.
				this.ParagonConfig = new ParagonConfiguration();
				xmlReader = XmlReader.Create(uri);
				string attribute = null;
				Module module = Application.Instance().ActiveProject.OpenModule(PelretecEnumConverter.ToString(PelretecEnum.CatalogueModule));
				object accessor = module.Accessor;
				while (xmlReader.Read())
				{
					if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "ParagonConfig")
					{
						attribute = xmlReader.GetAttribute("GenericGroupConfig");
						// An empty attribute such as GenericGroupConfig="" is handled like a
						// missing one, so the URI comes from
						// ParagonConfiguration.Instance.GenericGroupConfigUri.
						if (attribute != null && attribute.Length > 0)
						{
							this.ParagonConfig.GenericGroupConfigUri = attribute;
						}
						else
						{
							this.ParagonConfig.GenericGroupConfigUri = ParagonConfiguration.Instance.GenericGroupConfigUri;
						}
						attribute = xmlReader.GetAttribute("ElementPurposeConfig");
						if (attribute != null && attribute.Length > 0)
						{
							this.ParagonConfig.ElementPurposeConfigUri = attribute;
						}
						else
						{
							this.ParagonConfig.ElementPurposeConfigUri = ParagonConfiguration.Instance.ElementPurposeConfigUri;
						}
						attribute = xmlReader.GetAttribute("DrawingRepresentationConfig");
						if (attribute != null && attribute.Length > 0)
						{
							this.ParagonConfig.DrawingRepresentationConfigUri = attribute;
						}
						else
						{
							this.ParagonConfig.DrawingRepresentationConfigUri = ParagonConfiguration.Instance.DrawingRepresentationConfigUri;
						}
						attribute = xmlReader.GetAttribute("ReferenceAreaConfig");
						if (attribute != null && attribute.Length > 0)
						{
							this.ParagonConfig.ReferenceAreaConfigUri = attribute;
						}
						else
						{
							this.ParagonConfig.ReferenceAreaConfigUri = ParagonConfiguration.Instance.ReferenceAreaConfigUri;
						}
						// Only the first ParagonConfig element is used. If the document has none,
						// the new configuration keeps whatever its constructor set.
						break;
					}
				}
			}
			catch (Exception e)
			{
				ErrorManager.Error(e);
			}
			finally
			{
				// xmlReader is still null when XmlReader.Create throws, and this check keeps the
				// finally block from failing in that case.
				if (xmlReader != null)
				{
					xmlReader.Close();
				}
			}
		}
		public override void Write(string uri)
		{
			try
			{
				// When no configuration is held, nothing is written and no file is created.
				if (this.ParagonConfig != null)
				{
					XmlWriterSettings settings = new XmlWriterSettings();
					settings.Indent = true;
					settings.IndentChars = "    ";
					XmlWriter xmlWriter = XmlWriter.Create(uri, settings);
					xmlWriter.WriteStartDocument();
					xmlWriter.WriteStartElement("ParagonConfig");
					xmlWriter.WriteAttributeString("GenericGroupConfig", this.ParagonConfig.GenericGroupConfigUri);
					xmlWriter.WriteAttributeString("ElementPurposeConfig", this.ParagonConfig.ElementPurposeConfigUri);
					xmlWriter.WriteAttributeString("DrawingRepresentationConfig", this.ParagonConfig.DrawingRepresentationConfigUri);
					xmlWriter.WriteAttributeString("ReferenceAreaConfig", this.ParagonConfig.ReferenceAreaConfigUri);
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndDocument();
					xmlWriter.Flush();
					xmlWriter.Close();
				}
			}
			catch (Exception e)
			{
				ErrorManager.Error(e);
			}
		}
		public override string Filter
		{
			get
			{
				// Uses the file dialog filter format, a description and a pattern separated by
				// '|'.
				return ParagonConfigurationExchanger.DefaultFilter;
			}
		}
	}
}
