/*
 * Equipment subtype with type "SUBE". Its colour setting returns the current Color, so the
 * Equipment constructor leaves that colour unchanged.
 */
using System;
using System.ComponentModel.Design;
using Pelretec.Graphics.GeometricModel;
using Color =Pelretec.Graphics.GeometricModel.Color;
namespace Pelretec.Design.Equip
{
	public class SubEquipment : Equipment
	{
		protected override Color GetColorBySetting()
		{
			return this.Color;
		}

		public override string Type
		{
			get { return "SUBE"; }
			set { }
		}

	}
}
