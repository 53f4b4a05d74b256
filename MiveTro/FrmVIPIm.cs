/*
 * Lets the user fill a multiline text box with tab-separated member rows, normally converted from
 * an Excel workbook through Aspose.Cells, then checks the rows and sends them in one batch to the
 * CRM service. Picking a file only fills TextBoxInput. The confirm button parses whatever that box
 * holds at that moment, so edits made by hand are what get imported. When a report password is
 * set, a login dialog runs on load and can close the form. Each handler shows its errors in a
 * message box instead of letting them escape.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Text;
using System.Windows.Forms;
using System.IO;

using Aspose.Cells;

namespace MiveTro
{
    public partial class FrmVIPIm : Form
    {
        public FrmVIPIm()
        {
            InitializeComponent();


        }
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try{
                System.Windows.Forms.OpenFileDialog f = new System.Windows.Forms.OpenFileDialog
                {
                    Title = "选择文件",
                    Filter = "Excel文件(*.xls,xlsx)|*.xls;*.xlsx",
                    FilterIndex = 1,
                    RestoreDirectory = true
                };
                if (f.ShowDialog() == DialogResult.OK)
                {
                    TextBoxFileName.Text = f.FileName;
                    // The path is shown before the workbook is opened, so if Aspose throws, the
                    // path stays in the box while the input text is left as it was.
                    GetImportExcelText(new Workbook(f.FileName));
                }
            }
            catch(Exception exp){
                RalmeRexFrm.FrmMessageBox.ShowForm(exp.Message, "e");            
            }

        }
        
        private void buttonInput_Click(object sender, EventArgs e)
        {
            try{
                // Reads the file as plain text in the system default encoding; closing the reader
                // also closes the FileStream under it.
                FileStream fs = new FileStream(TextBoxFileName.Text, FileMode.Open);
                System.IO.StreamReader r = new System.IO.StreamReader(fs, Encoding.Default);
                TextBoxInput.Text = r.ReadToEnd();
                r.Close();
            }catch(Exception exp){
                RalmeRexFrm.FrmMessageBox.ShowForm(exp.Message, "e");              
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
           try
            {
                string text = TextBoxInput.Text;
                // An empty box returns with no message at all.
                if (text.Length < 1) return;
                // Rows are split on '\n' only; the '\r' left at the end of each "\r\n" row is
                // removed by the Trim below.
                string[] rows = text.Split('\n');
                if (rows.Length < 1)
                {
                    throw new BusinessException("没有数据行");
                }
                List<ImportRowObject> rowList = new List<ImportRowObject>();
                StringBuilder msg = new StringBuilder();
                bool isNG = false;
                List<string> tels = new List<string>();
                Dictionary<string, string> typeList = RalmeRex.PubCom.getVIPCardTypeList();

                int lineNo = 0;
                foreach (string r in rows)
                {
                    lineNo++;
                    string s = r.Trim();
                    if (s.Length < 1)
                    {
                        continue;
                    }
                    // Because Trim also strips tabs, trailing empty cells vanish:
                    // "138\tAnn\t100\tGold\t\t\r" trims to four parts, which is how an empty
                    // discount passes.
                    string[] parts = s.Split('\t');
                    // The first four fields are required; the discount, index 4, may be left empty.
                    if(parts.Length <4){
                        isNG = true;
                        msg.AppendLine("行" + lineNo.ToString() + " 格式错误,前4列为必填项");                            
                        continue;
                    }
                    // Duplicates are judged by an exact, case-sensitive match on the first column;
                    // the first row is kept and each later one is reported.
                    if (tels.Contains(parts[0]))
                    {
                        isNG = true;
                        msg.AppendLine("行" + lineNo.ToString() + "VIP卡号"+ parts[0] + "在文件中重复导入");
                        continue;
                    }

                    ImportRowObject rowModel = new ImportRowObject();
                    rowModel.ClientTel = parts[0];
                    tels.Add(parts[0]);
                    rowModel.ClientName = parts[1];
                    rowModel.CardMoney = parts[2];
                    rowModel.CardType = parts[3];
                    if (parts.Length > 4) rowModel.CardDiscount = parts[4];
                    rowList.Add(rowModel);
                }
                // Checking is all-or-nothing: one bad row stops the import, every message is shown
                // together and nothing is sent.
                if (isNG)
                {
                    throw new BusinessException(msg.ToString());
                }
                List <Hashtable> data = new List<Hashtable>();
                foreach (ImportRowObject rowModel in rowList)
                {
                    
                     DateTime now = DateTime.Now;
                     Hashtable rowdata = new Hashtable();
                     // Column one fills both CardNumber and ClientTel; the password is empty and
                     // the gender is fixed for every row.
                     rowdata.Add("courtID", RalmeRex.PubCom.userInfo.CourtID);
                     rowdata.Add("CardNumber", rowModel.ClientTel);
                     rowdata.Add("ClientTel", rowModel.ClientTel);
                     rowdata.Add("ClientName", rowModel.ClientName);
                     rowdata.Add("CardPassword","");
                     rowdata.Add("ClientGender","男");
                     rowdata.Add("CardDiscount", rowModel.CardDiscount);
                     // The card type name must be a key of typeList; an unknown name throws
                     // KeyNotFoundException, which aborts the whole batch before the service call.
                     rowdata.Add("CardType", typeList[rowModel.CardType]);
                     rowdata.Add("CardMoney", rowModel.CardMoney);
                     rowdata.Add("CreateTime", now);
                     rowdata.Add("UpdateTime", now);
                     rowdata.Add("amt", 0);
                     rowdata.Add("CancelTimes", 0);
                     data.Add(rowdata);
                }
                RalmeRex.PubCom.crmSvc.batchImportVip(data);
                RalmeRexFrm.FrmMessageBox.ShowForm("保存完成", "o");
            }
            catch (Exception exp)
            {
                 RalmeRexFrm.FrmMessageBox.ShowForm(exp.Message, "e");
            }

        }
        private void FrmVIPIm_Load(object sender, EventArgs e)
        {
            // With a report password set, the login dialog must succeed or the form closes; the
            // dialog is disposed on both paths.
            if (RalmeRex.PubCom.userInfo.ReportPwd != "")
            {
                FrmReportLogin frmReportLogin = new FrmReportLogin();
                frmReportLogin.ShowDialog();
                if (frmReportLogin.canLogin == false)
                {
                    frmReportLogin.Dispose();
                    this.Close();
                }
                frmReportLogin.Dispose();
            }
        }
        /// <summary>
        /// Concatenates every worksheet into one text, each cell followed by a tab and each row
        /// ended by CRLF, reading columns up to MaxColumn so short rows get empty cells; a sheet
        /// with a header and two rows of three columns gives two lines like "a\tb\tc\t\r\n".
        /// </summary>
        public void GetImportExcelText(Workbook excel)
        {
            int iSheetCount = excel.Worksheets.Count;
            string allText = "";
            for (int i = 0; i < iSheetCount; i++)
            {
                Worksheet sheet = excel.Worksheets[i];
                Aspose.Cells.Cells cells = sheet.Cells;
                int maxRow = cells.MaxRow;
                int maxColumn = cells.MaxColumn;
                // Starting at 1 skips the first row of every sheet.
                for (int r = 1; r <= maxRow; r++)
                {
                    for (int c = 0; c <= maxColumn; c++)
                    {
                        allText += cells[r, c].StringValue.Trim() + "\t";
                    }
                    allText += "\r\n";
                }
            }

            TextBoxInput.Text = allText;
        }
        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonDownLoad_Click(object sender, EventArgs e)
        {
            try
            {
                 System.Windows.Forms.SaveFileDialog f = new System.Windows.Forms.SaveFileDialog
                    {
                        Title = "保存文件",
                        Filter = "Excel文件(*.xls,xlsx)|*.xls;*.xlsx",
                        FilterIndex = 1,
                        RestoreDirectory = true

                    };
                if (f.ShowDialog() == DialogResult.OK)
                {                
                    // The template is copied from rp\vip.xlsx under the application base directory
                    // and overwrites any file already at the chosen path.
                    string appPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rp", "vip.xlsx");
                    File.Copy(appPath, f.FileName, true);
                    RalmeRexFrm.FrmMessageBox.ShowForm("下载完成", "o");
                }
             }catch(Exception exp){
                RalmeRexFrm.FrmMessageBox.ShowForm(exp.Message, "e");              
            }   
        }
        /// <summary>
        ///  导入对象
        /// </summary>
        private class ImportRowObject
        {           
            /// <summary>
            /// Fields hold the cell text as typed; CardDiscount stays empty when a row has only
            /// four parts.
            /// </summary>
            protected internal string ClientTel = string.Empty;
            protected internal string ClientName = string.Empty;
            protected internal string CardMoney = string.Empty;
            protected internal string CardType = string.Empty;
            protected internal string CardDiscount = string.Empty;
       }
	}
}
