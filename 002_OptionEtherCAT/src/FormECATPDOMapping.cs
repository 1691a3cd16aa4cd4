using System.Windows.Forms;

namespace OptionEtherCAT
{
    public class FormECATPDOMapping : Form
    {
        public FormECATPDOMapping()
        {
        }
    }
}
