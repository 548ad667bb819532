/*
 * Modal dialog for maintaining the string number entries held in m_aStringNos, shown in a list box
 * as the id followed by the name. Add, Edit (button or double-click) and Delete each change the
 * shared m_aStringNo collection first, then call RefreshListBox to rebuild the whole list from it.
 * New and edited entries are placed by a linear scan, so the collection stays in ascending m_nId
 * order. Each confirmed change sets m_bIsModified for the caller to read after the dialog closes.
 * The caller must assign m_aStringNos before the form loads, because Load fills the list from it.
 */
namespace Teltavik.Slp.SlpClientTools
{
    using Teltavik.Slp.Setup;
    using Teltavik.Slp.UI.WinControls;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Teltavik.Slp.Resource;


    public class SelectStringNoSetting : FormEx
    {
        /// <summary>
        /// Collection edited in place. List box rows map one-to-one to its entries by index, which
        /// Edit and Delete rely on.
        /// </summary>
        public SlpSetupStringNos m_aStringNos;
        private ButtonEx buttonDel;
        private ButtonEx buttonEdit;
        private ButtonEx buttonAdd;
        private ButtonEx buttonExit;
        private ListBox listBoxItems;
        public ArrayList m_aFields;
        /// <summary>
        /// Set to true after any confirmed add, edit or delete and never reset here.
        /// </summary>
        public bool m_bIsModified = false;
        public Teltavik.Slp.AppLogic.SlpClient m_SlpClient;
        private Container components = null;

        public SelectStringNoSetting()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so the controls it receives already exist.
            ResourceManage.ChangeControlText(base.Controls);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectStringNoSetting));
            this.buttonDel = new ButtonEx();
            this.buttonEdit = new ButtonEx();
            this.buttonAdd = new ButtonEx();
            this.buttonExit = new ButtonEx();
            this.listBoxItems = new ListBox();
            base.SuspendLayout();
            this.buttonDel.BackImage = null;
            this.buttonDel.ButtonType = ButtonEx.ButtonTypes.Delete;
            this.buttonDel.Font = new Font("Microsoft Sans Serif", 9f);
            this.buttonDel.Image = (Image)resources.GetObject("buttonDel.Image");
            this.buttonDel.Location = new Point(0x90, 5);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new Size(0x3e, 30);
            this.buttonDel.TabIndex = 20;
            this.buttonDel.Text = "&Delete";
            this.buttonDel.UseVisualStyleBackColor = false;
            this.buttonDel.Click += new EventHandler(this.buttonDel_Click);
            this.buttonEdit.BackImage = null;
            this.buttonEdit.ButtonType = ButtonEx.ButtonTypes.Edit;
            this.buttonEdit.Font = new Font("Microsoft Sans Serif", 9f);
            this.buttonEdit.Image = (Image)resources.GetObject("buttonEdit.Image");
            this.buttonEdit.Location = new Point(0x4c, 5);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new Size(0x3e, 30);
            this.buttonEdit.TabIndex = 0x13;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
            this.buttonAdd.BackImage = null;
            this.buttonAdd.ButtonType = ButtonEx.ButtonTypes.Add;
            this.buttonAdd.Font = new Font("Microsoft Sans Serif", 9f);
            this.buttonAdd.Image = (Image)resources.GetObject("buttonAdd.Image");
            this.buttonAdd.Location = new Point(8, 5);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(0x3e, 30);
            this.buttonAdd.TabIndex = 0x12;
            this.buttonAdd.Text = "&Add";
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            this.buttonExit.BackImage = null;
            this.buttonExit.ButtonType = ButtonEx.ButtonTypes.Exit;
            this.buttonExit.Font = new Font("Microsoft Sans Serif", 9f);
            this.buttonExit.Image = (Image)resources.GetObject("buttonExit.Image");
            this.buttonExit.Location = new Point(0x103, 5);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new Size(0x3e, 30);
            this.buttonExit.TabIndex = 0x11;
            this.buttonExit.Text = "&Close";
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new EventHandler(this.buttonExit_Click);
            this.listBoxItems.BackColor = SystemColors.Window;
            this.listBoxItems.Font = new Font("Microsoft Sans Serif", 9f);
            this.listBoxItems.ItemHeight = 15;
            this.listBoxItems.Location = new Point(8, 0x29);
            this.listBoxItems.Name = "listBoxItems";
            this.listBoxItems.Size = new Size(0x139, 0x103);
            this.listBoxItems.TabIndex = 0x10;
            this.listBoxItems.DoubleClick += new EventHandler(this.listBoxItems_DoubleClick);
            base.ClientSize = new Size(0x148, 0x139);
            base.Controls.Add(this.buttonDel);
            base.Controls.Add(this.buttonEdit);
            base.Controls.Add(this.buttonAdd);
            base.Controls.Add(this.buttonExit);
            base.Controls.Add(this.listBoxItems);
            this.Font = new Font("Tahoma", 9f);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "SelectStringNoSetting";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "StringNo Setting";
            base.Load += new EventHandler(this.SelectStringNoSetting_Load);
            base.Shown += new EventHandler(this.SelectStringNoSetting_Shown);
            base.ResumeLayout(false);
        }
        private void buttonExit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            DoAddStringNoField(this.listBoxItems);
        }

        private void DoAddStringNoField(ListBox listBox)
        {
            int index = 0;

            SlpSetupStringNo stringNo = new SlpSetupStringNo();

            EditStringNo dlg = new EditStringNo();
            dlg.m_StringNo = stringNo;
            dlg.ShowDialog();
            // Only a confirmed dialog adds the new entry. On cancel the list is rebuilt with the
            // current selection kept.
            if (dlg.bIsOk)
            {
                index = DoGenerateStringNo(stringNo);
                m_bIsModified = true;
                RefreshListBox(index);
            }
            else
                RefreshListBox(listBoxItems.SelectedIndex);
        }

        /// <summary>
        /// Places stringNo into the form's m_aStringNos through AddStringNoField and returns the
        /// row it landed in.
        /// </summary>
        private int DoGenerateStringNo(SlpSetupStringNo stringNo)
        {
            SlpSetupStringNos stringNos = new SlpSetupStringNos();

            int index = AddStringNoField(m_aStringNos, stringNo);

            return index;
        }

        /// <summary>
        /// Inserts stringNo before the first entry whose m_nId is greater than or equal to its own,
        /// or appends it, and returns its new index. Example: with ids 1, 3, 7 and a new id 5, nRow
        /// goes 1, then 2, then the entry is inserted at 2 and 2 is returned. An equal id goes
        /// ahead of the existing one, and an empty collection returns 0.
        /// </summary>
        public int AddStringNoField(SlpSetupStringNos m_aStringNos, SlpSetupStringNo stringNo)//StringNos Setting
        {
            int nRow = 0;
            if (m_aStringNos.m_aStringNo.Count > 0)
            {
                bool bFind = false;
                foreach (SlpSetupStringNo stringno in m_aStringNos.m_aStringNo)
                {
                    if (stringno.m_nId >= stringNo.m_nId)
                    {
                        // The loop breaks right after Insert, so the enumerator is not advanced
                        // over the changed collection.
                        m_aStringNos.m_aStringNo.Insert(nRow, stringNo);
                        bFind = true;
                        break;
                    }
                    nRow++;
                }
                // When no larger id was found, nRow has reached the old count, which is the index
                // of the appended entry.
                if (!bFind)
                {
                    m_aStringNos.m_aStringNo.Add(stringNo);
                }
            }
            else
            {
                m_aStringNos.m_aStringNo.Add(stringNo);
            }
            return nRow;
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            DoEditStringNoField(this.listBoxItems);
        }

        private void DoEditStringNoField(ListBox listBox)
        {
            int nRow = 0, nsel;
            nsel = listBox.SelectedIndex;
            if (nsel == -1)
                return;

            // Relies on the list box rows being in the same order as m_aStringNo.
            SlpSetupStringNo stringNo = (SlpSetupStringNo)m_aStringNos.m_aStringNo[nsel];

            EditStringNo EditStringNoDlg = new EditStringNo();
            EditStringNoDlg.m_StringNo = stringNo;
            EditStringNoDlg.ShowDialog();
            if (EditStringNoDlg.bIsOk)
            {
                stringNo = EditStringNoDlg.m_StringNo;
                (m_aStringNos.m_aStringNo).RemoveAt(nsel);
                if ((m_aStringNos.m_aStringNo).Count > 0)
                {
                    
                    bool bFind = false;
                    foreach (SlpSetupStringNo stringno in m_aStringNos.m_aStringNo)
                    {
                        if (stringno.m_nId >= stringNo.m_nId)
                        {
                            m_aStringNos.m_aStringNo.Insert(nRow, stringNo);
                            bFind = true;
                            break;
                        }
                        nRow++;
                    }
                    if (!bFind)
                    {
                        m_aStringNos.m_aStringNo.Add(stringNo);
                    }
                }
                else
                {
                    m_aStringNos.m_aStringNo.Add(stringNo);
                }

                m_bIsModified = true;
                RefreshListBox(nRow);
            }
            else
                RefreshListBox(nsel);
        }


        private void buttonDel_Click(object sender, EventArgs e)
        {
            DoDelStringNoField(this.listBoxItems);
        }

        private void DoDelStringNoField(ListBox listBox)
        {
            int nsel;
            nsel = listBox.SelectedIndex;
            if (nsel == -1)
                return;

            // Nothing is removed unless the user confirms with OK.
            if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"), Teltavik.Slp.SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;

            SlpSetupStringNo stringno = (SlpSetupStringNo)m_aStringNos.m_aStringNo[nsel];
            m_aStringNos.m_aStringNo.Remove(stringno);
            m_bIsModified = true;

            // Selects the row above the deleted one. Deleting row 0 or 1 passes -1 or 0, which
            // RefreshListBox treats as no selection.
            RefreshListBox(nsel - 1);
        }

        private void listBoxItems_DoubleClick(object sender, EventArgs e)
        {
            DoEditStringNoField(this.listBoxItems);

        }

        /// <summary>
        /// Rebuilds all rows from m_aStringNo. Only a positive nSelected is applied, so 0 or less
        /// leaves nothing selected, and nSelected must be below the new row count.
        /// </summary>
        private void RefreshListBox(int nSelected)
        {
            listBoxItems.Items.Clear();

            foreach (SlpSetupStringNo stringNo in m_aStringNos.m_aStringNo)
            {
                listBoxItems.Items.Add(stringNo.m_nId.ToString() + " " + stringNo.m_sName.ToString());
            }
            if (nSelected > 0)
                listBoxItems.SelectedIndex = nSelected;
            else
                listBoxItems.SelectedIndex = -1;
        }

        private void SelectStringNoSetting_Load(object sender, EventArgs e)
        {
            // Passing 0 fills the list with nothing selected.
            RefreshListBox(0);
        }

        private void SelectStringNoSetting_Shown(object sender, EventArgs e)
        {
            // Gives the list keyboard focus once the dialog is visible.
            listBoxItems.Focus();
        }
    }
}
