/*
 * Hosts one child control that fills the form: either a docking manager that carries the pivot
 * grid, chart and panels, or a bar/grid control passed in by the caller. The numeric kind value
 * passed to each constructor identifies the window. The properties forward to whichever child the
 * chosen constructor set. The other field stays null, so grid properties need the grid constructor
 * and the pivot, chart and panel properties need a docking constructor.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraCharts;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.ViewInfo;

using DevExpress.XtraPivotGrid;

namespace OlapBrowser_v2
{
public class AzForm : XtraForm
{
	private AZBarControl grid;
	private AZDockManager dock;
	private int rodzaj=0;

	private System.ComponentModel.IContainer components = null;

	// jakas informacja do identyfikacji okna
	public AzForm(int _rodzaj)
	{
		dock=null;
		rodzaj=_rodzaj;
		// Sets the form's size and icon before the child is added, so the child docked with Fill
		// takes the whole client area.
		InitializeComponent();

		dock=new AZDockManager();
		dock.Parent=this;
		dock.Dock=DockStyle.Fill;

		Stream plik=funkcje.OdczytKonfiguracjiPaneli();
		// A null stream means there is no saved panel layout, so the manager's default settings
		// are applied instead.
		if(plik!=null)
			dock.RetDockManager.RestoreLayoutFromStream(plik);
		else
		{
			dock.PrzywrocUstawieniaDomyslne();
		}	



	}
	public AzForm(int _rodzaj,string _connection)
	{
		dock=null;
		rodzaj=_rodzaj;
		InitializeComponent();

		// This overload passes the connection on and restores neither a saved nor a default
		// layout.
		dock=new AZDockManager(_connection);
		dock.Parent=this;
		dock.Dock=DockStyle.Fill;



	}

	public AzForm(AZBarControl _grid,int _rodzaj)
	{

		grid=null;
		rodzaj=_rodzaj;
		InitializeComponent();

		grid=_grid;	
		// Setting Parent moves the given control out of any earlier parent's controls.
		grid.Parent=this;
		grid.Dock=DockStyle.Fill;



	}
	public int Rodzaj
	{
		get
		{
			return rodzaj;
		}
	}


	public AZBarControl BarControl  // Bar
	{
		get
		{
			return grid.RetBarControl;
		}
	}

	public GridControl GridControl  // Grid
	{
		get
		{
			return grid.RetGridControl;
		}
	}

	public GridView GridView  // Grid 
	{
		get
		{
			return grid.RetGridView;
		}
	}

	public PivotGridControl Pivot // panel pivot
	{
		get
		{
			return dock.RetPivot;
		}
	}

	public ChartControl Chart			// chart
	{
		get
		{
			return dock.RetChart;	
		}
	}
	public DockManager DockManager // panel
	{
		get
		{
			return dock.RetDockManager;
		}
	}
	public DockPanel PanelTabela // panel tabela
	{
		get
		{
			return dock.RetTabela;
		}
	}
	public DockPanel PanelWykres // panel wykresu
	{
		get
		{
			return dock.RetWykres;
		}
	}
	public DockPanel PanelPola // panel ustawien
	{
		get
		{
			return dock.RetPola;
		}
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AzForm));
		this.SuspendLayout();
		// 
		// AzForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(284, 262);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.Name = "AzForm";
		this.Text = "AzForm";
		this.ResumeLayout(false);

	}

}

}
