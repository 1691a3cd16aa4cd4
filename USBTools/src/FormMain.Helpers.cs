/*
 * Three separate helpers of the main form that share no state: one turns a numeric result byte
 * into a localized resource message, one builds a per-user log folder path, and one releases the
 * form's designer components on disposal.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using NLog;
using OptionEtherCAT;
using OptionMotorDBSERVO2;
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using USBTools;

namespace USBTools
{
	public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		/// <summary>
		/// A switch maps codes 1 through 16 each to its own resource string; any other value,
		/// including 0, matches no case and returns the empty string. For example, result 3 yields
		/// the MESSAGE_OBJWRITE_OBJVALUE_OUT_OF_RANGE text.
		/// </summary>
		public static string GetObjectWriteErrorMessage(byte result)
		{
			// Starting from the empty string, rather than null, means unmatched codes come back
			// empty, so callers can test for an empty message.
			string message = "";
			switch (result)
			{
			case 1:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_OBJ_NOT_EXIST;
				break;
			case 2:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_OBJ_NOT_EDITABLE;
				break;
			case 3:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_OBJVALUE_OUT_OF_RANGE;
				break;
			case 4:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_UNKNOWN_CMDVALUE;
				break;
			case 5:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_INCORRECT_OPMODE;
				break;
			case 6:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_ERR_CHANGE_OPMODE;
				break;
			case 7:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_ALARM_ON;
				break;
			case 8:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_TORQUE_DISABLE;
				break;
			case 9:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_OVERRIDE_FAIL;
				break;
			case 10:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_RUN_FAIL;
				break;
			case 11:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_WRONG_POSITIONVALUE;
				break;
			case 12:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_WRONG_SPEEDVALUE;
				break;
			case 13:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_WRONG_PARAMS;
				break;
			case 14:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_ALREADY_EXECUTED;
				break;
			case 15:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_MOTION_QUEUE;
				break;
			case 16:
				message = USBTools.Properties.Resources.MESSAGE_OBJWRITE_DRVCOMM_FAILED;
				break;
			}
			return message;
		}
		/// <summary>
		/// Per-user log folder under the roaming application data directory, ending in
		/// PELRELIX\NetworkSetting. Only the path is built here; nothing in this method creates the
		/// folder.
		/// </summary>
		private string GetLogPath()
		{
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PELRELIX"), "NetworkSetting");
		}
		/// <summary>
		/// The components container is disposed only on an explicit dispose and only when it
		/// exists. The base call runs in every case, including finalizer-driven calls where
		/// disposing is false.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
