/*
 * Shows, read-only, which PDOs the drive has assigned and what each one maps. On load it walks the
 * RxPDO assign object and then the TxPDO one. Sub 0 of an assign object gives the PDO count, and
 * each sub n gives a PDO index. Sub 0 of that PDO gives its entry count, and each entry is split
 * into object index, subindex and bit length. The object's name comes from a description request.
 * Every read runs in the Load handler on the UI thread, and a read that gets no answer counts as
 * 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using USB_VCP_V1;

namespace OptionEtherCAT
{
    /// <summary>
    /// PDO 연결 화면 (읽기 전용): 드라이브의 PDO 할당(0x1C12 RxPDO, 0x1C13 TxPDO)과
    /// 할당된 각 PDO 에 매핑된 오브젝트를 드라이브에서 읽어 보여준다.
    /// </summary>
    public class FormECATPDOMapping : Form
    {
        private readonly VCPComm_EtherCAT m_EtherCAT;

        private readonly ListView listViewPDO = new ListView();
        private readonly Button buttonClose = new Button();

        public FormECATPDOMapping()
        {
            // The cast requires the current network to be EtherCAT; any other network type throws
            // InvalidCastException when the form is constructed.
            this.m_EtherCAT = (VCPComm_EtherCAT)VCPComm_Manager.Instance.Network;

            this.Text = Properties.Resources.TITLE_ECAT_PDOMAPPING;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(520, 360);

            this.listViewPDO.SetBounds(10, 10, 500, 305);
            this.listViewPDO.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewPDO.View = View.Details;
            this.listViewPDO.FullRowSelect = true;
            this.listViewPDO.Columns.Add(Properties.Resources.KEYWORD_ECATPDO_PDO, 110);
            this.listViewPDO.Columns.Add(Properties.Resources.KEYWORD_ECATOBJ_INDEX, 90);
            this.listViewPDO.Columns.Add(Properties.Resources.KEYWORD_ECATOBJ_NAME, 230);
            this.listViewPDO.Columns.Add(Properties.Resources.KEYWORD_ECATPDO_BITS, 50);

            this.buttonClose.SetBounds(435, 325, 75, 25);
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.Text = "Close";
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.buttonClose;

            this.Controls.Add(this.listViewPDO);
            this.Controls.Add(this.buttonClose);

            this.Load += this.FormECATPDOMapping_Load;
        }

        private void FormECATPDOMapping_Load(object sender, EventArgs e)
        {
            // BeginUpdate and EndUpdate stop the list from repainting for each row added between
            // the reads.
            this.listViewPDO.BeginUpdate();
            this.AddAssignedPDOs(VCPComm_EtherCAT.ECATOBJID_RXPDO_ASSIGN, "RxPDO");
            this.AddAssignedPDOs(VCPComm_EtherCAT.ECATOBJID_TXPDO_ASSIGN, "TxPDO");
            this.listViewPDO.EndUpdate();
        }

        /// <summary>
        /// One row per mapped object of each PDO the assign object lists (sub 0: count, subs: PDO
        /// index). A mapping entry is index &lt;&lt; 16 | sub &lt;&lt; 8 | bit length.
        /// </summary>
        private void AddAssignedPDOs(ushort assignID, string direction)
        {
            // A failed read gives 0, so an assign object that does not answer produces no rows at
            // all.
            int nPDOs = (int)this.ReadNumber(assignID, 0);
            for (int n = 1; n <= nPDOs; n++)
            {
                // Assign entries are 16-bit PDO indexes; the cast drops the upper bytes of the
                // 4-byte number.
                ushort pdo = (ushort)this.ReadNumber(assignID, (byte)n);
                string sPDO = string.Format("{0} 0x{1:X4}", direction, pdo);
                int nEntries = (int)this.ReadNumber(pdo, 0);
                // A PDO with no mapped entries still gets one row holding only its name, so it
                // stays visible in the list.
                if (nEntries == 0)
                {
                    this.listViewPDO.Items.Add(new ListViewItem(new string[] { sPDO, "", "", "" }));
                }
                for (int m = 1; m <= nEntries; m++)
                {
                    uint entry = this.ReadNumber(pdo, (byte)m);
                    // Example: entry 0x60410010 gives index 0x6041, sub 0x00 and a length of 0x10,
                    // shown as "0x6041:00" and "16".
                    ushort index = (ushort)(entry >> 16);
                    byte sub = (byte)(entry >> 8);
                    this.listViewPDO.Items.Add(new ListViewItem(new string[]
                    {
                        sPDO,
                        string.Format("0x{0:X4}:{1:X2}", index, sub),
                        this.ReadName(index, sub),
                        ((byte)entry).ToString()
                    }));
                }
            }
        }

        /// <summary>
        /// The object's value as an unsigned number (1, 2 or 4 bytes); 0 when the drive does not answer.
        /// </summary>
        private uint ReadNumber(ushort id, byte subindex)
        {
            ushort result = 0;
            byte[] buffer;
            if (!this.m_EtherCAT.Comm.Command_ECAT_ReadObjectBuffer(id, subindex, ref result, out buffer))
            {
                return 0;
            }
            byte[] value = new byte[4];
            // At most four bytes are copied into a zeroed 4-byte array, so shorter values are
            // zero-extended. On a little-endian host, a 2-byte buffer 0x00, 0x16 gives 0x1600.
            // Longer buffers are cut to their first four bytes.
            Buffer.BlockCopy(buffer, 0, value, 0, Math.Min(buffer.Length, 4));
            return BitConverter.ToUInt32(value, 0);
        }

        private string ReadName(ushort id, byte subindex)
        {
            ushort type = 0, length = 0, access = 0;
            string name = "";
            // The call's return value is not checked; the row shows whatever the call leaves in
            // name, which starts out empty.
            this.m_EtherCAT.Comm.Command_ECAT_GetObjectDescription(id, ref subindex, ref type, ref length, ref access, ref name);
            return name;
        }
    }
}
