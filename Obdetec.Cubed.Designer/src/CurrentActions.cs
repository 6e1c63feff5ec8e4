/*
 * Lists a flat set of named action values, grouped line by line into server, cube, dimension,
 * measure link, level, member, analysis and consolidation entries.
 */
using System.Drawing.Imaging;
using System.Runtime.Remoting;
using System.ComponentModel;
using System.Windows.Forms;

using Ascend;
using Ascend.Windows.Forms;


using Elegant.Ui;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Connect;
using Obdetec.Cubed.Utilities;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
	public enum CurrentActions
	{
		/// <summary>
		/// Numbering starts at 1, so AddNewServer is 2 and DoConsolidation is 28; a zero or default
		/// value matches no member.
		/// </summary>
		None = 1,
		AddNewServer, ConfigureServer, ManageRootUsers, StorageProviders, Functions, QueryParsers, Consolidations,
		NewCube, ImportCube, ExportCube, CubeSettings,
		Datasources, Measures, Roles, Notifications,
		NewDimension, DimensionSettings, DimensionMemberGenerators,
		MeasureLinks,
		Levels, Attributes,
		NewMember, MemberSettings, MemberAttributes, MemberFormula,
		Analysis,
		DoConsolidation
	}
}
