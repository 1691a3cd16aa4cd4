using System.Windows.Forms;

namespace OptionEtherCAT
{
    public class FormFirmwareUpdate : Form
    {
        public FormFirmwareUpdate(string fwType)
        {
        }
    }
}
