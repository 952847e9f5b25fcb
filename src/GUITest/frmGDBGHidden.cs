/*
 * Reads four XML files into tables, joins copies of them in one DataSet through three relations,
 * and binds that set to a data-bound grid as a four-level hierarchy of packages, sub-packages,
 * reports and subscriptions. The constructor calls InitializeComponent first because PopulateGrid
 * needs the grid to exist. Adding and editing rows are turned off after binding. A QueryCellInfo
 * handler copies each data cell's text into its tooltip.
 */
namespace GUITest
{
	using System.Data;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;
	using System.ComponentModel;

	using Syncfusion.Windows.Forms;
	using Syncfusion.Windows.Forms.Grid;
	
	/// <summary>
	/// Summary description for GDBGHiddenForm.
	/// </summary>
	public class GDBGHiddenForm : System.Windows.Forms.Form
	{
		private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid gridDataBoundGrid1;
		private System.Data.DataTable dtPackages;
		private System.Data.DataTable dtSubPackages;
		private System.Data.DataTable dtReports;
		private System.Data.DataTable dtSubscriptions;

		private System.ComponentModel.IContainer components = null;

		public GDBGHiddenForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			DataSet ds = new DataSet();
			ds.ReadXml("Packages2.xml"); 
			// Copy detaches the table from its loading DataSet, because a DataTable can belong to
			// only one DataSet and is added to another one later.
			dtPackages = ds.Tables[0].Copy();

			DataSet ds2 = new DataSet();
			ds2.ReadXml("SubPackages2.xml");
			dtSubPackages = ds2.Tables[0].Copy();

			DataSet ds3 = new DataSet();
			ds3.ReadXml("Reports2.xml");
			dtReports = ds3.Tables[0].Copy();

			DataSet ds4 = new DataSet();
			ds4.ReadXml("Subscriptions2.xml");
			dtSubscriptions = ds4.Tables[0].Copy();
			
			this.PopulateGrid();

			gridDataBoundGrid1.Binder.EnableAddNew = false;
			gridDataBoundGrid1.Binder.EnableEdit = false;
			gridDataBoundGrid1.TableStyle.AutoSize = true;
			gridDataBoundGrid1.TableStyle.WrapText = false;

			gridDataBoundGrid1.BackColor = Color.AliceBlue;
			gridDataBoundGrid1.BorderStyle = BorderStyle.FixedSingle;
			gridDataBoundGrid1.Model.QueryCellInfo += new GridQueryCellInfoEventHandler(Model_QueryCellInfo);
		}

		// Add a CellTipText to all cells in the grid
		private void Model_QueryCellInfo(object sender, GridQueryCellInfoEventArgs e)
		{
			// Index 0 is the header row or column, so only data cells get a tooltip.
			if (e.RowIndex > 0 && e.ColIndex > 0)
			{
				e.Style.CellTipText = e.Style.Text;
			}
		}

		private void PopulateGrid()
		{
			DataSet ds = new DataSet();
			// The tables are copied again so the fields stay outside any DataSet.
			ds.Tables.Add( dtPackages.Copy() );
			ds.Tables.Add( dtSubPackages.Copy() );
			ds.Tables.Add( dtReports.Copy() );
			ds.Tables.Add( dtSubscriptions.Copy() );

			// Relations are created with constraints by default, so this throws if the parent key
			// has duplicates or a child key has no parent. The name must match the string passed
			// to AddRelation.
			ds.Relations.Add("PKG2SPKG", ds.Tables[0].Columns["CODE_VALUE_ID"], ds.Tables[1].Columns["PKG_ID"]);
			ds.Relations.Add("SPKG2RPT", ds.Tables[1].Columns["SPKG_ID"], ds.Tables[2].Columns["REPORT_SUB_PACKAGE"]);
			// The report relation uses two keys, so a subscription appears only under the report
			// row whose report id and sub-package both match.
			DataColumn[] parentColumns ={ds.Tables[2].Columns["REPORT_ID"], ds.Tables[2].Columns["REPORT_SUB_PACKAGE"]};
			DataColumn[] childColumns ={ds.Tables[3].Columns["REPORT_ID"], ds.Tables[3].Columns["SUB_PACKAGE_ID"]};
			ds.Relations.Add("RPT2SUB", parentColumns, childColumns);
			gridDataBoundGrid1.DataSource = ds;
			gridDataBoundGrid1.DataMember = ds.Tables[0].TableName;

			GridHierarchyLevel levelPackage = gridDataBoundGrid1.Binder.RootHierarchyLevel;
			// Each level is added in parent-to-child order, following the chain of relations
			// defined above.
			GridHierarchyLevel levelSubPackage = gridDataBoundGrid1.Binder.AddRelation("PKG2SPKG");
			GridHierarchyLevel levelReport = gridDataBoundGrid1.Binder.AddRelation("SPKG2RPT");
			GridHierarchyLevel levelSubscription = gridDataBoundGrid1.Binder.AddRelation("RPT2SUB");

			// Set up the colors for each level
			levelPackage.RowStyle.BackColor = Color.LightGray;
			levelSubPackage.RowStyle.BackColor = Color.LightCyan;
			levelReport.RowStyle.BackColor = Color.LightSteelBlue;
			levelSubscription.RowStyle.BackColor = Color.LightSeaGreen;

			// Do not show a header for any level
			levelPackage.ShowHeaders = false;
			levelSubPackage.ShowHeaders = false;
			levelReport.ShowHeaders = false;
			levelSubscription.ShowHeaders = false;


			// Indent the child levels
			gridDataBoundGrid1.IndentHierarchies = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.gridDataBoundGrid1 = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
			((System.ComponentModel.ISupportInitialize)(this.gridDataBoundGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridDataBoundGrid1
			// 
			this.gridDataBoundGrid1.AllowDragSelectedCols = true;
			this.gridDataBoundGrid1.Dock = DockStyle.Fill;
			this.gridDataBoundGrid1.Location = new System.Drawing.Point(0, 0);
			this.gridDataBoundGrid1.Name = "gridDataBoundGrid1";
			this.gridDataBoundGrid1.OptimizeInsertRemoveCells = true;
			this.gridDataBoundGrid1.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
			this.gridDataBoundGrid1.Size = new System.Drawing.Size(981, 344);
			this.gridDataBoundGrid1.SmartSizeBox = false;
			this.gridDataBoundGrid1.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
			this.gridDataBoundGrid1.TabIndex = 0;
			this.gridDataBoundGrid1.Text = "gridDataBoundGrid1";
			this.gridDataBoundGrid1.UseListChangedEvent = true;
			// 
			// GDBGHiddenForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(981, 344);
			this.Controls.Add(this.gridDataBoundGrid1);
			this.Name = "GDBGHiddenForm";
			this.Text = "GDBGHiddenForm";
			((System.ComponentModel.ISupportInitialize)(this.gridDataBoundGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
