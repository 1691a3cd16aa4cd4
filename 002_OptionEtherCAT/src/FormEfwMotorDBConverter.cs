using System.Windows.Forms;

namespace OptionEtherCAT
{
    public class FormEfwMotorDBConverter : Form
    {
        public FormEfwMotorDBConverter()
        {
        }
    }
}
