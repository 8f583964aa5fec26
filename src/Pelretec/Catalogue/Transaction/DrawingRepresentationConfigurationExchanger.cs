/*
 * Loads and saves a DrawingRepresentationConfiguration as an XML file with one
 * DrawingRepresentation element for each entry of its DrawingRepresentationList. Read streams the
 * file with XmlReader and builds a new configuration object, which replaces the one held in the
 * public field. Write walks the current field and emits a root element with one child per entry,
 * using the same attribute names Read expects. The obstruction value is stored as one of three
 * Chinese labels, and both methods map it to and from the Obstruction enum. Failures in either
 * direction are passed to ErrorManager.Error instead of being thrown.
 */
using System;
using System.Xml;
using Pelretec.FrameWork;
using Pelretec.Forms;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Catalogue.Transaction
{
	public class DrawingRepresentationConfigurationExchanger : PersistenceExchanger
	{
		#region attributes

		/// <summary>
		/// Write saves this configuration. Read replaces it with a new object, so the instance
		/// given to the constructor is never filled in, and callers must take the result from this
		/// field after Read.
		/// </summary>
		public DrawingRepresentationConfiguration DrawingRepresentationConfig;

		#endregion

		#region ctor

		public DrawingRepresentationConfigurationExchanger(DrawingRepresentationConfiguration theDrawingRepresentationConfig)
		{
			DrawingRepresentationConfig = theDrawingRepresentationConfig;
		}

		#endregion

		#region interface

		public override void Read(string uri)
		{
			try
			{
				// Assigned before parsing starts, so if the file throws partway through, the field
				// keeps the entries added up to that point.
				DrawingRepresentationConfig = new DrawingRepresentationConfiguration();
				DrawingRepresentation drawingRepresentation = null;

				using (XmlReader reader = XmlReader.Create(uri))
				while (reader.Read())
				{
					// Only elements that have attributes count, so the root element and any
					// DrawingRepresentation element without attributes are skipped.
					if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "DrawingRepresentation" && reader.HasAttributes)
					{
						drawingRepresentation = new DrawingRepresentation();
						drawingRepresentation.Keyword = reader.GetAttribute("Name");
						drawingRepresentation.Description = reader.GetAttribute("Description");
						// int.Parse throws on a missing or non-numeric level, and that exception
						// ends the whole read through the catch below.
						drawingRepresentation.LowerDrawingLevel = int.Parse(reader.GetAttribute("LowerDrawingLevel"));
						drawingRepresentation.UpperDrawingLevel = int.Parse(reader.GetAttribute("UpperDrawingLevel"));
						string strObstruction = reader.GetAttribute("Obstruction");
						// Any value other than the first two labels becomes eHard, and so does a
						// missing attribute.
						if (strObstruction == "不占有")
						{
							drawingRepresentation.Obstruction = Obstruction.None;
						}
						else if (strObstruction == "软占有")
						{
							drawingRepresentation.Obstruction = Obstruction.eSoft;
						}
						else
						{
							drawingRepresentation.Obstruction = Obstruction.eHard;
						}
						// bool.Parse accepts the True/False text that Write produces with
						// bool.ToString. Any other text throws and ends the read.
						drawingRepresentation.CentreLineFlag = bool.Parse(reader.GetAttribute("CentreLineFlag"));
						drawingRepresentation.TubeFlag = bool.Parse(reader.GetAttribute("TubeFlag"));

						DrawingRepresentationConfig.DrawingRepresentationList.Add(drawingRepresentation);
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
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "    ";

                XmlWriter writer = XmlWriter.Create(uri, settings);

                writer.WriteStartDocument();

                writer.WriteStartElement("DrawingRepresentationSettings");

                foreach (DrawingRepresentation drawingRepresentation in DrawingRepresentationConfig.DrawingRepresentationList)
                {
                    writer.WriteStartElement("DrawingRepresentation");
                    writer.WriteAttributeString("Name", drawingRepresentation.Keyword);
                    writer.WriteAttributeString("Description", drawingRepresentation.Description);
                    writer.WriteAttributeString("LowerDrawingLevel", drawingRepresentation.LowerDrawingLevel.ToString());
                    writer.WriteAttributeString("UpperDrawingLevel", drawingRepresentation.UpperDrawingLevel.ToString());
                    if (drawingRepresentation.Obstruction == Obstruction.None)
                    {
                        writer.WriteAttributeString("Obstruction", "不占有");
                    }
                    else if (drawingRepresentation.Obstruction == Obstruction.eSoft)
                    {
                        writer.WriteAttributeString("Obstruction", "软占有");
                    }
                    else
                    {
                        writer.WriteAttributeString("Obstruction", "硬占有");
                    }
                    writer.WriteAttributeString("CentreLineFlag", drawingRepresentation.CentreLineFlag.ToString());
                    writer.WriteAttributeString("TubeFlag", drawingRepresentation.TubeFlag.ToString());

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

		public static readonly string DefaultFilter = "Drawing rep config files (*.drc)|*.drc";

		#endregion
	}
}
