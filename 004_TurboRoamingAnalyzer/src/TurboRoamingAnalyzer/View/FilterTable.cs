/*
 * Lets a host attach a select-all check box to an external DataGridView whose rows have a
 * "chkBxSelect" check box cell. Init must run first. It stores the grid, creates the header box
 * and hooks CellPainting, so the box is re-centred over the first column header each time that
 * header paints. Refresh rebinds the data and sets every row's cell to whether the grid has
 * columns, EnableCount reads those cells back, and Reset unbinds the grid and disables the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TurboRoamingAnalyzer.Data;

namespace TurboRoamingAnalyzer.View
{
    public partial class FilterTable : UserControl
    {
        public CheckBox SelectAllCheckBox { get => selectAllCheckBox; set => selectAllCheckBox = value; }
        private CheckBox selectAllCheckBox;
        private DataGridView _filterGridView;
        private int _enableCount;
        /// <summary>
        /// Recounts on every read, giving the number of rows whose "chkBxSelect" cell holds true;
        /// the backing field only keeps the last result.
        /// </summary>
        public int EnableCount
        {
            get
            {
                _enableCount = 0;
                for (int i = 0; i < _filterGridView.Rows.Count; i++)
                {
                    if ((bool) ((DataGridViewCheckBoxCell) _filterGridView.Rows[i].Cells["chkBxSelect"]).Value)
                    {
                        _enableCount++;
                    }
                }
                return _enableCount;
            }
        }
        public FilterTable()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }


        /// <summary>
        /// The caller supplies the MouseClick handler, so select-all behaviour lives outside this
        /// class. AutoGenerateColumns is off, so binding fills only the grid's existing columns.
        /// </summary>
        public void Init(DataGridView filterGridView, MouseEventHandler MouseClick)
        {
            this._filterGridView = filterGridView;
            _createHeaderCheckBox(MouseClick);
            _filterGridView.AutoGenerateColumns = false;
            _filterGridView.Controls.Add(selectAllCheckBox);
            _filterGridView.CellPainting += DataGridView_CellPainting;
        }


        private void _createHeaderCheckBox(MouseEventHandler MouseClick)
        { 
            // Starts disabled and checked; Refresh enables it once the bound data leaves the grid
            // with columns.
            this.SelectAllCheckBox = new CheckBox() { Size = new Size(15, 15) };
            SelectAllCheckBox.Enabled = false;
            SelectAllCheckBox.Visible = true;
            SelectAllCheckBox.Checked = true;
            SelectAllCheckBox.MouseClick += MouseClick;
        }
        /// <summary>
        /// Centres the box in the cell's visible rectangle plus one pixel. For a 30x20 cell the
        /// offset is (30-15)/2+1 = 8 across and (20-15)/2+1 = 3 down.
        /// </summary>
        protected void ResetHeaderCheckBoxLocation(int ColumnIndex, int RowIndex)
        {
            Rectangle rect = _filterGridView.GetCellDisplayRectangle(ColumnIndex, RowIndex, true);
            var locationPoint = new Point()
            {
                X = rect.Location.X + (rect.Width - selectAllCheckBox.Width) / 2 + 1,
                Y = rect.Location.Y + (rect.Height - selectAllCheckBox.Height) / 2 + 1
            };
            selectAllCheckBox.Location = locationPoint;
        }
        /// <summary>
        /// Row -1 with column 0 is the header of the first column, and repositioning on each paint
        /// keeps the box over it.
        /// </summary>
        public virtual void DataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex == 0)
            {
                ResetHeaderCheckBoxLocation(e.ColumnIndex, e.RowIndex);
            }
        }


        public void Update()
        {
            _filterGridView.Refresh();
        }
        protected void EnableAll(bool enable)
        {
            for (int i = 0; i < _filterGridView.Rows.Count; i++)
            {
                ((DataGridViewCheckBoxCell)_filterGridView.Rows[i].Cells["chkBxSelect"]).Value = enable;
            }
        }
        public void Reset()
        {
            _filterGridView.DataSource = null;
            selectAllCheckBox.Enabled = false;
        }
        protected void Refresh(Object bindingObject)
        {
            // Clearing first makes the grid rebind even when the same object is passed again.
            _filterGridView.DataSource = null;
            _filterGridView.DataSource = bindingObject;
            if(_filterGridView.ColumnCount > 0)
            {
                selectAllCheckBox.Enabled = true;
            }
            else
            {
                selectAllCheckBox.Enabled = false;
            }
            // Every row starts checked when the grid has columns and unchecked otherwise.
            EnableAll(selectAllCheckBox.Enabled);
            _filterGridView.Refresh();
        }
    }
}
