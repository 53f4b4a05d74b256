/*
 * Shows the sale goods in a grid where the user can add and edit items, and sends all changes to
 * the court service in one save. After loading, the grid ends in a blank row. Typing a name there
 * creates a new item flagged IsNew "1" and appends another blank row. On existing rows only the
 * short code, price and quantity can change. Rows load as text from CourtSvc.getAllGoods, and the
 * visibility flag shows as "√" or empty and is toggled by clicking. Saving splits the rows into
 * additions and updates keyed by the hidden GoodsID, then reloads the grid, and Enter walks across
 * a row's editable cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using RalmeRex;
using RalmeRexFrm;
using System.Drawing.Drawing2D;

using Aspose.Cells;

namespace MiveTro
{
	//**************************************************
	//  卖品维护
	///**************************************************
	public partial class FrmGoods : Form 
	{
		private int vipcardid = 0;
        private string docCode = "";
        private bool isFK = false;
        private double cardmoney = 0;
        private string pwd = "";

        /// <summary>
        /// The load handler fills cells by column name, so the columns are built right after the
        /// designer's controls.
        /// </summary>
        public FrmGoods()
		    {
		        InitializeComponent();
		        initGridViewList(); 
		    }
		    /// <summary>
		    /// 初始化商品列表
		    /// </summary>
		    private void initGridViewList()
        {
            // Columns are defined by hand and filled cell by cell. Enter relies on this column
            // order: it moves focus to columnIndex + 1.
            GridViewListGoods.AutoGenerateColumns = false;

            // Setting ColumnCount creates seven plain text columns; cells are addressed by the
            // Name values below.
            GridViewListGoods.ColumnCount = 7;
            /////
            GridViewListGoods.Columns[0].HeaderText = "商品名称";
            GridViewListGoods.Columns[0].DataPropertyName = "GoodsName";
            GridViewListGoods.Columns[0].Name = "GoodsName";
            /////
            GridViewListGoods.Columns[1].HeaderText = "商品拼音简写";
            GridViewListGoods.Columns[1].DataPropertyName = "GoodsShortCode";
            GridViewListGoods.Columns[1].Name = "GoodsShortCode";
            /////
            GridViewListGoods.Columns[2].HeaderText = "单价";
            GridViewListGoods.Columns[2].DataPropertyName = "GoodsPrice";
            GridViewListGoods.Columns[2].Name = "GoodsPrice";
            /////
            GridViewListGoods.Columns[3].HeaderText = "库存";
            GridViewListGoods.Columns[3].DataPropertyName = "GoodsQty";
            GridViewListGoods.Columns[3].Name = "GoodsQty";
            /////
            GridViewListGoods.Columns[4].HeaderText = "是否显示";
            GridViewListGoods.Columns[4].DataPropertyName = "GoodsToShow";
            GridViewListGoods.Columns[4].Name = "GoodsToShow";
            /////
            GridViewListGoods.Columns[5].HeaderText = "商品ID";
            GridViewListGoods.Columns[5].DataPropertyName = "GoodsID";
            GridViewListGoods.Columns[5].Name = "GoodsID";
            // Hidden key that addresses each existing item in the update set on save; it stays
            // null for rows added in the grid.
            GridViewListGoods.Columns[5].Visible = false;
            /////
            GridViewListGoods.Columns[6].HeaderText = "新增";
            GridViewListGoods.Columns[6].DataPropertyName = "IsNew";
            GridViewListGoods.Columns[6].Name = "IsNew";
            // Hidden flag: "0" for rows loaded from the service, "1" once a name is typed into the
            // blank row; save uses it to choose between adding and updating.
            GridViewListGoods.Columns[6].Visible = false;
        }
        private void FrmGoods_Load(object sender, EventArgs e)
        {
            try
            {
            // A non-empty report password puts a login dialog in front of the list, and a failed
            // login closes the form.
            if (PubCom.userInfo.ReportPwd != "")
            {
                FrmReportLogin frmLogin = new FrmReportLogin();
                frmLogin.ShowDialog();
                if (!frmLogin.canLogin)
                {
                    frmLogin.Dispose();
                    this.Close();
                }
                frmLogin.Dispose();
            }
			getGoods();
            }
            catch(Exception ex)
            {
                FrmMessageBox.ShowForm(ex.Message, "e");
            }
        }
        /// <summary>
        /// 读取商品
        /// </summary>
        private void getGoods()
        {
            try 
            {
                // RowCount = 0 clears every row, and the single added row becomes the blank row
                // that the loop fills.
                GridViewListGoods.RowCount = 0;
                GridViewListGoods.Rows.Add();

                DataTable dt = new CourtSvc().getAllGoods();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // The loop fills the current last row and then appends a fresh one, so
                            // the blank row moves down. Example: three goods fill rows 0 to 2 and
                            // leave row 3 blank, with Rows.Count 4; a null or empty table leaves
                            // only row 0, blank.
                            int idx = GridViewListGoods.Rows.Count - 1;
                            GridViewListGoods.Rows[idx].Cells["GoodsName"].Value = dt.Rows[i]["GoodsName"].ToString();
                            GridViewListGoods.Rows[idx].Cells["GoodsShortCode"].Value = dt.Rows[i]["GoodsShortCode"].ToString();
                            GridViewListGoods.Rows[idx].Cells["GoodsPrice"].Value = dt.Rows[i]["GoodsPrice"].ToString();
                            GridViewListGoods.Rows[idx].Cells["GoodsQty"].Value = dt.Rows[i]["GoodsQty"].ToString();
                            GridViewListGoods.Rows[idx].Cells["GoodsID"].Value = dt.Rows[i]["GoodsID"].ToString();
                            GridViewListGoods.Rows[idx].Cells["IsNew"].Value = "0";
                            // A stored "1" shows as "√" and any other value shows as empty;
                            // CellClick toggles between the two, and save turns them back into 1
                            // or 0.
                            if (dt.Rows[i]["GoodsToShow"].ToString() == "1")
                                GridViewListGoods.Rows[idx].Cells["GoodsToShow"].Value = "√";
                            else
                                GridViewListGoods.Rows[idx].Cells["GoodsToShow"].Value = "";

                            GridViewListGoods.Rows.Add();
                        }
                    }
                }
                // The first row became the current cell while it was the blank row; an edit
                // begun there must not write its empty editor over the first item.
                GridViewListGoods.CancelEdit();
            }
            catch (Exception ex) 
            {
                // Errors go on to the caller, the load handler or the save handler, which shows
                // the message.
                throw ex;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                //保存新增商品
                List<Hashtable> addGoodsList = new List<Hashtable>();
                //保存修改产品
                Dictionary<string, Hashtable> updateGoodsList = new Dictionary<string, Hashtable>();

                // Stops one short of Rows.Count so the trailing blank row is skipped.
                for (int i = 0; i < (GridViewListGoods.Rows.Count - 1); i++)
                {
                    // One row missing a short code, price or quantity stops the whole save before
                    // anything is sent. A new row that was named but not filled in still has null
                    // in these cells.
                    if (GridViewListGoods.Rows[i].Cells["GoodsShortCode"].Value == null
                        || GridViewListGoods.Rows[i].Cells["GoodsPrice"].Value == null
                        || GridViewListGoods.Rows[i].Cells["GoodsQty"].Value == null)
                    {
                        FrmMessageBox.ShowForm("请输入完整的商品信息", "e");
                        return;
                    }

                    // Rows named in the grid go to the add list together with the current court
                    // ID; all other rows become updates keyed by GoodsID.
                    if (GridViewListGoods.Rows[i].Cells["IsNew"].Value != null && GridViewListGoods.Rows[i].Cells["IsNew"].Value.ToString() == "1")
                    {
                        //新增的产品
                        Hashtable dr = new Hashtable();

                        dr.Add("courtID", PubCom.userInfo.CourtID);
                        dr.Add("GoodsName", GridViewListGoods.Rows[i].Cells["GoodsName"].Value.ToString());
                        dr.Add("GoodsShortCode", GridViewListGoods.Rows[i].Cells["GoodsShortCode"].Value.ToString());
                        dr.Add("GoodsPrice", GridViewListGoods.Rows[i].Cells["GoodsPrice"].Value.ToString());
                        dr.Add("GoodsQty", GridViewListGoods.Rows[i].Cells["GoodsQty"].Value.ToString());

                        if (GridViewListGoods.Rows[i].Cells["GoodsToShow"].Value.ToString() == "√")
                        {
                            dr.Add("GoodsToShow", 1);
                        }
                        else
                        {
                            dr.Add("GoodsToShow", 0);
                        }
                        addGoodsList.Add(dr);
                    }
                    else
                    {
                        //修改的产品
                        Hashtable dr = new Hashtable();

                        dr.Add("GoodsName", GridViewListGoods.Rows[i].Cells["GoodsName"].Value.ToString());
                        dr.Add("GoodsShortCode", GridViewListGoods.Rows[i].Cells["GoodsShortCode"].Value.ToString());
                        dr.Add("GoodsPrice", GridViewListGoods.Rows[i].Cells["GoodsPrice"].Value.ToString());
                        dr.Add("GoodsQty", GridViewListGoods.Rows[i].Cells["GoodsQty"].Value.ToString());

                        if (GridViewListGoods.Rows[i].Cells["GoodsToShow"].Value.ToString() == "√")
                        {
                            dr.Add("GoodsToShow", 1);
                        }
                        else
                        {
                            dr.Add("GoodsToShow", 0);
                        }

                        // Dictionary.Add throws on a repeated GoodsID; the catch below shows the
                        // message, and editGoods has not yet run.
                        updateGoodsList.Add(GridViewListGoods.Rows[i].Cells["GoodsID"].Value.ToString(), dr);
                    }
                }

                //保存修改
                PubCom.courtSvc.editGoods(addGoodsList, updateGoodsList);

                // Reloading rebuilds the grid from the service, sets IsNew back to "0" on every
                // row and restores a single trailing blank row.
                getGoods();

                FrmMessageBox.ShowForm("保存成功", "o");
            }
            catch (Exception ex)
            {
                FrmMessageBox.ShowForm(ex.Message, "e");
            }

        }

		private void GridViewListGoods_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicks on GoodsName (index 0), on a header cell (column -1) or on the header row
                // (row -1) are ignored.
                if (e.ColumnIndex <= 0 || e.RowIndex < 0)
                {
                    return;
                }
                //是否显示列,单击切换是否显示|√
                else if (e.ColumnIndex == GridViewListGoods.Columns["GoodsToShow"].Index)
                {
                    // Convert.ToString turns a null cell into "", so an unset flag counts as off
                    // and the first click sets "√". A toggle made on the trailing blank row is
                    // overwritten with "" once a name is entered there.
                    if (Convert.ToString(GridViewListGoods[e.ColumnIndex, e.RowIndex].Value) == "√")
                    {
                        GridViewListGoods[e.ColumnIndex, e.RowIndex].Value = "";
                    }
                    else
                    {
                        GridViewListGoods[e.ColumnIndex, e.RowIndex].Value = "√";
                    }
                }
            }
            catch (Exception ex)
            {
                FrmMessageBox.ShowForm(ex.Message, "e");
            }
        }

        private void GridViewListGoods_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        	DataGridView dgv = (DataGridView)sender;
            // Names can be typed only into the last, blank row, so the name of every saved item is
            // locked.
            if (dgv.Columns[e.ColumnIndex].Name == "GoodsName")
            {
                if (e.RowIndex == (dgv.Rows.Count - 1))
                {
                    //编辑最后一行里的商品名称
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else if (dgv.Columns[e.ColumnIndex].Name == "GoodsShortCode"
                || dgv.Columns[e.ColumnIndex].Name == "GoodsPrice"
                || dgv.Columns[e.ColumnIndex].Name == "GoodsQty")
            {
                // Short code, price and quantity can be edited on every row except the blank one.
                // Example: with rows 0 to 3 and row 3 blank, these cells edit on rows 0 to 2,
                // while the name edits only on row 3.
                if (e.RowIndex < (dgv.Rows.Count - 1))
                {
                    //编辑除最后一行的拼音简写  单价  库存
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // GoodsToShow and the hidden columns never open an editor; the flag changes only
                // through CellClick.
                e.Cancel = true;
            }
        }

        private void GridViewListGoods_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            try
            {
                //商品名称
                if (dgv.Columns[e.ColumnIndex].Name == "GoodsName")
                {
                    // An empty name leaves the row as it was. Otherwise the row is flagged new and
                    // hidden by default, and a blank row is appended. The named row is then no
                    // longer last, so CellBeginEdit locks its name and opens its short code, price
                    // and quantity.
                    if (Convert.ToString(dgv.Rows[e.RowIndex].Cells["GoodsName"].Value) == "")
                        return;

                    //此行标记位新增
                    dgv.Rows[e.RowIndex].Cells["IsNew"].Value = "1";
                    //默认不显示
                    dgv.Rows[e.RowIndex].Cells["GoodsToShow"].Value = "";

                    //最后增加一行
                    dgv.Rows.Add();
                }
            }
            catch (Exception ex)
            {
                FrmMessageBox.ShowForm(ex.Message, "e");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // While a cell is being edited, Enter moves across the row instead of down. Changing
            // CurrentCell commits the edit first and raises CellEndEdit, and EditOnEnter opens the
            // next cell's editor. Returning true marks the key as handled, so the grid does not
            // act on it again.
            if (keyData == Keys.Return)
            {
                if (GridViewListGoods.IsCurrentCellInEditMode)
                {
                    int columnIndex = GridViewListGoods.CurrentCell.ColumnIndex;
                    int rowIndex = GridViewListGoods.CurrentCell.RowIndex;

                    // After the quantity cell, focus jumps to the name cell of the last row, the
                    // blank row ready for the next item.
                    if (columnIndex == GridViewListGoods.Columns["GoodsQty"].Index)
                    {
                        GridViewListGoods.CurrentCell = GridViewListGoods[GridViewListGoods.Columns["GoodsName"].Index, GridViewListGoods.Rows.Count - 1];
                        return true;
                    }
                    else
                    {
                        // Example: after a name is typed into blank row 3, CellEndEdit appends row
                        // 4 and focus moves to row 3's short code, which is now editable. Enter on
                        // the short code, then the price, then the quantity ends at row 4's name.
                        GridViewListGoods.CurrentCell = GridViewListGoods[columnIndex + 1, rowIndex];
                        return true;
                    }
                }
            }

            // Other keys, and Enter outside edit mode, keep their default handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

    }
}
