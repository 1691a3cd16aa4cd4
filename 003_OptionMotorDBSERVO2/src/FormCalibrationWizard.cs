using System.Windows.Forms;

namespace OptionMotorDBSERVO2
{
    public class FormCalibrationWizard : Form
    {
        public FormCalibrationWizard()
        {
        }
    }
}
