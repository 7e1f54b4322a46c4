/*
 * A user control that lists one table's column schema in a grid, with six designer columns bound
 * by DataPropertyName to table_name, column_name, data_type, is_nullable, constraint_type and
 * character_maximum_length, so a bound source must expose those names. DataSource and Rows pass
 * straight through to the inner grid. Reset clears and disposes a bound DataTable. The close
 * button, wired on Load, hides the control and raises Collapsed. ShowErrorMessage shows a tooltip
 * over the database label.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;

#endregion Using Directives

namespace Fairy.Database
{
	/// <summary>显示指定表的列信息的表格控件</summary>
	public partial class ColumnInfoGrid : UserControl
	{
		#region Fields

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DataGridView dgColumn;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblDatabase;
		private System.Windows.Forms.ToolTip tipColumnInfo;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTableName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colField;
		private System.Windows.Forms.DataGridViewComboBoxColumn colDataType;
		private System.Windows.Forms.DataGridViewComboBoxColumn colIsNull;
		private System.Windows.Forms.DataGridViewComboBoxColumn colConstraintType;
		private System.Windows.Forms.DataGridViewTextBoxColumn colLength;

		#endregion Fields

		#region Constructor

		/// <summary>构造 Fairy.Database.ColumnInfoGrid 类的一个新实例</summary>
		public ColumnInfoGrid()
		{
			// Creates dgColumn and the other controls, so it must run before the grid is touched
			// on the next line.
			InitializeComponent();

			// Keeps the grid to the six designer columns, so a bound source's other fields get no
			// columns of their own.
			dgColumn.AutoGenerateColumns = false;
		}

		#endregion Constructor

		#region Properties

		/// <summary>获取或设置表格的数据源</summary>
		public object DataSource
		{
			get { return dgColumn.DataSource; }
			set { dgColumn.DataSource = value; }
		}

		/// <summary>获取表格的所有行</summary>
		public DataGridViewRowCollection Rows
		{
			get { return dgColumn.Rows; }
		}

		#endregion Properties

		#region Methods

		/// <summary>清空并释放表格绑定的数据表</summary>
		public void Reset()
		{
			// Only a DataTable source is emptied and disposed; any other source, or none, is left
			// alone, and the grid's DataSource reference is not reset here.
			DataTable table = dgColumn.DataSource as DataTable;
			if ( table != null )
			{
				table.Rows.Clear();
				table.Dispose();
			}
		}

		private void ColumnInfoGrid_Load( object sender, EventArgs e )
		{
			// Hides the control before raising Collapsed, so handlers already see it invisible.
			btnClose.Click += ( eventSource, ex ) =>
			{
				this.Visible = false;
				if ( Collapsed != null ) Collapsed( eventSource, ex );
			};
			// When the control is not on a form at load time, the tooltip keeps its earlier title.
			if ( this.ParentForm != null ) tipColumnInfo.ToolTipTitle = this.ParentForm.Text;
		}

		/// <summary>显示错误信息</summary>
		/// <param name="msg">错误信息</param>
		public void ShowErrorMessage( string msg )
		{
			// The message is anchored to the database label and stays for 5000 ms.
			tipColumnInfo.Show( msg, lblDatabase, 5000 );
		}

		#endregion Methods

		/// <summary>Release all resources used by this control</summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release
		/// only unmanaged resources when called by the runtime.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the tooltip, which was created with this container, so disposing it
			// releases the tooltip too.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>This method is required by the Forms Designer. Modify using the Code Editor.</summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnInfoGrid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgColumn = new System.Windows.Forms.DataGridView();
            this.colTableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDataType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colIsNull = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colConstraintType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.tipColumnInfo = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgColumn)).BeginInit();
            this.SuspendLayout();
            // 
            // dgColumn
            // 
            this.dgColumn.AllowUserToAddRows = false;
            this.dgColumn.AllowUserToDeleteRows = false;
            this.dgColumn.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgColumn, "dgColumn");
            this.dgColumn.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgColumn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgColumn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTableName,
            this.colField,
            this.colDataType,
            this.colIsNull,
            this.colConstraintType,
            this.colLength});
            this.dgColumn.Name = "dgColumn";
            this.dgColumn.RowHeadersVisible = false;
            this.dgColumn.RowTemplate.Height = 18;
            // 
            // colTableName
            // 
            this.colTableName.DataPropertyName = "table_name";
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.colTableName.DefaultCellStyle = dataGridViewCellStyle8;
            this.colTableName.Frozen = true;
            resources.ApplyResources(this.colTableName, "colTableName");
            this.colTableName.Name = "colTableName";
            this.colTableName.ReadOnly = true;
            // 
            // colField
            // 
            this.colField.DataPropertyName = "column_name";
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.colField.DefaultCellStyle = dataGridViewCellStyle9;
            this.colField.Frozen = true;
            resources.ApplyResources(this.colField, "colField");
            this.colField.Name = "colField";
            this.colField.ReadOnly = true;
            // 
            // colDataType
            // 
            this.colDataType.DataPropertyName = "data_type";
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.colDataType.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.colDataType, "colDataType");
            this.colDataType.Items.AddRange(new object[] {
            "bigint",
            "binary",
            "bit",
            "char",
            "datetime",
            "decimal",
            "float",
            "image",
            "int",
            "money",
            "nchar",
            "ntext",
            "numeric",
            "nvarchar",
            "real",
            "smallmoney",
            "smallint",
            "smalldatetime",
            "sql_variant",
            "text",
            "timestamp",
            "tinyint",
            "uniqueidentifier",
            "varbinary",
            "varchar",
            "xml"});
            this.colDataType.Name = "colDataType";
            this.colDataType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDataType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colIsNull
            // 
            this.colIsNull.DataPropertyName = "is_nullable";
            resources.ApplyResources(this.colIsNull, "colIsNull");
            this.colIsNull.Items.AddRange(new object[] {
            "YES",
            "NO"});
            this.colIsNull.Name = "colIsNull";
            this.colIsNull.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIsNull.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colConstraintType
            // 
            this.colConstraintType.DataPropertyName = "constraint_type";
            resources.ApplyResources(this.colConstraintType, "colConstraintType");
            this.colConstraintType.Items.AddRange(new object[] {
            "",
            "PRIMARY KEY",
            "FOREIGN KEY",
            "UNIQUE",
            "CHECK"});
            this.colConstraintType.Name = "colConstraintType";
            this.colConstraintType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colConstraintType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colLength
            // 
            this.colLength.DataPropertyName = "character_maximum_length";
            resources.ApplyResources(this.colLength, "colLength");
            this.colLength.Name = "colLength";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnClose.Name = "btnClose";
            this.tipColumnInfo.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // lblDatabase
            // 
            resources.ApplyResources(this.lblDatabase, "lblDatabase");
            this.lblDatabase.BackColor = System.Drawing.SystemColors.Highlight;
            this.lblDatabase.Name = "lblDatabase";
            // 
            // tipColumnInfo
            // 
            resources.ApplyResources(this.tipColumnInfo, "tipColumnInfo");
            // 
            // ColumnInfoGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgColumn);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblDatabase);
            this.Name = "ColumnInfoGrid";
            this.Load += new System.EventHandler(this.ColumnInfoGrid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgColumn)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
