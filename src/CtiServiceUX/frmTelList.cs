/*
 * Customer search dialog: Search binds the grid to frmCtiMain.readTelList, filtered by the name
 * and number boxes. Choosing a row or cancelling sets ChoiceResult, CustomerName and TelNo for the
 * caller and then closes the form. _iniFile stays null until setIniFile is called.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace com.welvivex.CtiService
{
    public partial class frmTelList : Form
    {
        private DBAccessor _dbAccessor = null;
        private IniFile _iniFile;

        #region 選択結果
        /// <summary>
        /// Starts as Cancel, so closing the window any way other than a choice leaves Cancel.
        /// </summary>
        private DialogResult _choiceResult = DialogResult.Cancel;
        public DialogResult ChoiceResult
        {
            get { return _choiceResult; }
        }

        private string _customerName = string.Empty;
        public string CustomerName
        {
            get { return _customerName; }
        }

        private string _telNo = string.Empty;
        public string TelNo
        {
            get { return _telNo; }
        }
        #endregion

        public frmTelList(DBAccessor dbAccessor)
        {
            InitializeComponent();
            _dbAccessor = dbAccessor;
        }

        public void setDBAccessor(DBAccessor dbAccessor)
        {
            _dbAccessor = dbAccessor;
        }

        public void setIniFile(IniFile iniFile)
        {
            _iniFile = iniFile;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            dgvTelList.DataSource = frmCtiMain.readTelList(_dbAccessor, _iniFile, txtCustomerName.Text, txtTelNo.Text);
        }

        private void btnChoice_Click(object sender, EventArgs e)
        {
            choice();
        }

        private void dgvTelList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header gives RowIndex -1 and chooses nothing.
            if (e.RowIndex < 0) return;
            choice();
        }

        private void choice()
        {
            // With no rows, as before any search, CurrentRow is null and the form stays open.
            if (dgvTelList.CurrentRow == null) return;
            // When the grid is bound to a TelListDataTable, each bound item is a DataRowView whose
            // Row is a TelListRow.
            CtiServiceDataSet.TelListRow _row = (CtiServiceDataSet.TelListRow)((DataRowView)dgvTelList.CurrentRow.DataBoundItem).Row;
            _customerName = _row.CUSTOMER_NAME;
            _telNo = _row.TELNO;
            _choiceResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _choiceResult = DialogResult.Cancel;
            Close();
        }
    }
}
