using System.Windows.Forms;

namespace OptionMotorDBSERVO2
{
    public class FormSERVO2EncRes : Form
    {
        public FormSERVO2EncRes(VCPComm_V1_DRVCMD comm)
        {
        }
    }
}
