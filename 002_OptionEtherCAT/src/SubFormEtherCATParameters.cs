using System.Windows.Forms;

using USB_VCP_V1;

namespace OptionEtherCAT
{
    public class SubFormEtherCATParameters : Form, ISubForm
    {
        public SubFormEtherCATParameters()
        {
        }

        public void StartInitialLoading()
        {
        }

        public void CyclicUpdateViewData()
        {
        }

        public static void ParamSave(VCPComm_Manager manager)
        {
        }

        public static void ParamSetToDefault(VCPComm_Manager manager)
        {
        }

        public static void ParamExport(VCPComm_Manager manager)
        {
        }

        public static void ParamImport(VCPComm_Manager manager)
        {
        }
    }
}
