using System.Windows.Forms;

namespace OptionMotorDBSERVO2
{
    public class FormEditor : Form
    {
        public FormEditor(VCPComm_V1_DRVCMD comm, MotorDBInfo dbInfo, NestMotorDBInfo nestedInfo)
        {
        }
    }
}
