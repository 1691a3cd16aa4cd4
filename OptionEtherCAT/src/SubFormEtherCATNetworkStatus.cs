/*
 * Shows live EtherCAT port states and error counters read from the connection manager's network
 * object. Loading the form sets that object's bUpdateECATNetworkStatus flag, and closing the form
 * clears it. CyclicUpdateViewData does nothing while the flag is off or the manager reports no
 * connection. Otherwise it compares each current value with a copy kept in a field and writes to
 * the matching control only when the value has changed, so calls with unchanged data leave the
 * controls untouched.
 */
using System;
using System.Windows.Forms;
using USB_VCP_V1;

namespace OptionEtherCAT
{
    /// <summary>
    /// EtherCAT Network Status Sub Form
    /// </summary>
    public partial class SubFormEtherCATNetworkStatus : Form, ISubForm
    {
        /// <summary>
        /// Shared singleton; m_EtherCAT below is the same manager's Network object, so the flag
        /// this form sets is seen by anything else holding that object.
        /// </summary>
        private readonly VCPComm_Manager m_Manager;
        private readonly VCPComm_EtherCAT m_EtherCAT;

        // for update display
        private short m_bPort0Forwarded = short.MinValue;
        private short m_bPort0Invalid = short.MinValue;
        private short m_bPort0RxError = short.MinValue;
        private short m_bPort0LostLink = short.MinValue;
        /// <summary>
        /// Bool copies start false, which matches the white bullet the designer assigns, so the
        /// first cycle repaints only the indicators that are already true.
        /// </summary>
        private bool m_bPort0Link;
        private bool m_bPort0Loop;
        private bool m_bPort0Comm;
        private short m_bPort1Forwarded = short.MinValue;
        private short m_bPort1Invalid = short.MinValue;
        private short m_bPort1RxError = short.MinValue;
        private short m_bPort1LostLink = short.MinValue;
        private bool m_bPort1Link;
        private bool m_bPort1Loop;
        private bool m_bPort1Comm;
        private short m_bEPUPUE = short.MinValue;
        private short m_bEPUPDIError = short.MinValue;

        /// <summary>
        /// SubFormEtherCATNetworkStatus constructor
        /// </summary>
        public SubFormEtherCATNetworkStatus()
        {
            InitializeComponent();

            m_Manager = VCPComm_Manager.Instance;
            // The cast requires Network to be a VCPComm_EtherCAT; any other type throws
            // InvalidCastException here and the form is never built.
            m_EtherCAT = (VCPComm_EtherCAT)m_Manager.Network;
        }

        private void SubFormEtherCATNetworkStatus_Load(object sender, EventArgs e)
        {
            // Loading reuses the ISubForm start path, so opening the form and an explicit
            // StartInitialLoading call have the same effect.
            StartInitialLoading();
        }

        private void SubFormEtherCATNetworkStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the flag makes later CyclicUpdateViewData calls return without touching the
            // closing form's controls.
            m_EtherCAT.bUpdateECATNetworkStatus = false;
        }

        #region ISubForm Methods

        /// <summary>
        /// Start initial data loading
        /// </summary>
        public void StartInitialLoading()
        {
            m_EtherCAT.bUpdateECATNetworkStatus = true;
        }

        /// <summary>
        /// any cyclic updated view data
        /// </summary>
        public void CyclicUpdateViewData()
        {
            // Both conditions are needed; a set flag alone does not trigger an update while the
            // manager is disconnected.
            if (m_Manager.IsConnected() && m_EtherCAT.bUpdateECATNetworkStatus)
            {
                // Each Link, Loop and Comm indicator is a green bullet when true and a white
                // bullet when false, for port 0 and then port 1.
                if (m_bPort0Link != m_EtherCAT.Port0Status.Link)
                {
                    m_bPort0Link = m_EtherCAT.Port0Status.Link;
                    pictureBoxPort0Link.Image = (m_bPort0Link == true) ? Properties.Resources.bullet_green : Properties.Resources.bullet_white;
                }
                if (m_bPort0Loop != m_EtherCAT.Port0Status.Loop)
                {
                    m_bPort0Loop = m_EtherCAT.Port0Status.Loop;
                    pictureBoxPort0Loop.Image = (m_bPort0Loop == true) ? Properties.Resources.bullet_green : Properties.Resources.bullet_white;
                }
                if (m_bPort0Comm != m_EtherCAT.Port0Status.Comm)
                {
                    m_bPort0Comm = m_EtherCAT.Port0Status.Comm;
                    pictureBoxPort0Comm.Image = (m_bPort0Comm == true) ? Properties.Resources.bullet_green : Properties.Resources.bullet_white;
                }
                if (m_bPort1Link != m_EtherCAT.Port1Status.Link)
                {
                    m_bPort1Link = m_EtherCAT.Port1Status.Link;
                    pictureBoxPort1Link.Image = (m_bPort1Link == true) ? Properties.Resources.bullet_green : Properties.Resources.bullet_white;
                }
                if (m_bPort1Loop != m_EtherCAT.Port1Status.Loop)
                {
                    m_bPort1Loop = m_EtherCAT.Port1Status.Loop;
                    pictureBoxPort1Loop.Image = (m_bPort1Loop == true) ? Properties.Resources.bullet_green : Properties.Resources.bullet_white;
                }
                if (m_bPort1Comm != m_EtherCAT.Port1Status.Comm)
                {
                    m_bPort1Comm = m_EtherCAT.Port1Status.Comm;
                    pictureBoxPort1Comm.Image = (m_bPort1Comm == true) ? Properties.Resources.bullet_green : Properties.Resources.bullet_white;
                }

                // Counter boxes 0 to 3 hold port 0 counters, 4 and 5 hold the PUE error and PDI
                // values, and 6 to 9 hold port 1 counters. For example, if the port 0 Invalid
                // count goes from 3 to 5, the field becomes 5 and textBoxErrorCounter1 shows "5";
                // the next call that still reads 5 skips the write.
                if (m_bPort0Forwarded != m_EtherCAT.Port0Status.Fowarded)
                {
                    m_bPort0Forwarded = m_EtherCAT.Port0Status.Fowarded;
                    textBoxErrorCounter0.Text = m_bPort0Forwarded.ToString();
                }
                if (m_bPort0Invalid != m_EtherCAT.Port0Status.Invalid)
                {
                    m_bPort0Invalid = m_EtherCAT.Port0Status.Invalid;
                    textBoxErrorCounter1.Text = m_bPort0Invalid.ToString();
                }
                if (m_bPort0RxError != m_EtherCAT.Port0Status.RxError)
                {
                    m_bPort0RxError = m_EtherCAT.Port0Status.RxError;
                    textBoxErrorCounter2.Text = m_bPort0RxError.ToString();
                }
                if (m_bPort0LostLink != m_EtherCAT.Port0Status.LinkLost)
                {
                    m_bPort0LostLink = m_EtherCAT.Port0Status.LinkLost;
                    textBoxErrorCounter3.Text = m_bPort0LostLink.ToString();
                }
                // PUE values come straight from the EtherCAT object rather than from a per-port
                // status, so they are not tied to either port.
                if (m_bEPUPUE != m_EtherCAT.PUEStatus_Error)
                {
                    m_bEPUPUE = m_EtherCAT.PUEStatus_Error;
                    textBoxErrorCounter4.Text = m_bEPUPUE.ToString();
                }
                if (m_bEPUPDIError != m_EtherCAT.PUEStatus_PDI)
                {
                    m_bEPUPDIError = m_EtherCAT.PUEStatus_PDI;
                    textBoxErrorCounter5.Text = m_bEPUPDIError.ToString();
                }
                if (m_bPort1Forwarded != m_EtherCAT.Port1Status.Fowarded)
                {
                    m_bPort1Forwarded = m_EtherCAT.Port1Status.Fowarded;
                    textBoxErrorCounter6.Text = m_bPort1Forwarded.ToString();
                }
                if (m_bPort1Invalid != m_EtherCAT.Port1Status.Invalid)
                {
                    m_bPort1Invalid = m_EtherCAT.Port1Status.Invalid;
                    textBoxErrorCounter7.Text = m_bPort1Invalid.ToString();
                }
                if (m_bPort1RxError != m_EtherCAT.Port1Status.RxError)
                {
                    m_bPort1RxError = m_EtherCAT.Port1Status.RxError;
                    textBoxErrorCounter8.Text = m_bPort1RxError.ToString();
                }
                if (m_bPort1LostLink != m_EtherCAT.Port1Status.LinkLost)
                {
                    m_bPort1LostLink = m_EtherCAT.Port1Status.LinkLost;
                    textBoxErrorCounter9.Text = m_bPort1LostLink.ToString();
                }
            }
        }
        #endregion
    }
}
