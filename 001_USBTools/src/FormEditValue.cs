using System.Windows.Forms;

using USB_VCP_V1;

namespace USBTools
{
    public class FormEditValue : Form
    {
        public FormEditValue(ObjectInfo objinfo)
        {
        }
    }
}
