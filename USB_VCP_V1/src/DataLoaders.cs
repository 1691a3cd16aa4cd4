/*
 * Finds the XML model description that best fits a connected device and exposes its contents.
 * FindModelDesc loads every model_*.xml below the executable's directory and scores each Model's
 * Identity node with ModelDescCompare.Compare. It wraps the highest-scoring node in a
 * ModelDescription. That object answers feature queries and builds motion-test lists and firmware
 * entries from the model's Function node. VerifyFirmwareDesc checks a firmware file against those
 * entries. DataLoader forwards a DoWork call to a handler given at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace USB_VCP_V1
{
  /// <summary>
  /// Lets a stored DoWorkEventHandler be attached wherever a DoWork handler is expected.
  /// </summary>
  public class DataLoader
  {
    #region event handler
    private event DoWorkEventHandler workTask;

    public DataLoader(DoWorkEventHandler work)
    {
      workTask = work;
    }

    public void WorkLoading(Object sender, DoWorkEventArgs e)
    {
      // With no handler, the call sets e.Result to false so that the caller sees a failed load
      // instead of an unset result.
      if (workTask == null)
      {
        e.Result = false;
        return;
      }

      workTask(sender, e);
    }
    #endregion
  }

  public class ModelDescription
  {
    public readonly string FileName;
    public readonly uint ModelIndex;
    public readonly string ModelName;
    public readonly uint ProductCode;
    public readonly string SWVersion;
    public readonly XmlNode Function;
    public readonly XmlNode NetworkFunction;

    #region constructor/destructor
    public ModelDescription(XmlNode nodeModel, string networkname, string filename, uint index)
    {
      FileName = filename;
      ModelIndex = index;

      // Info/Name must exist; otherwise reading InnerText throws NullReferenceException.
      var nodeName = nodeModel.SelectSingleNode("Info/Name");
      ModelName = nodeName.InnerText;
      XmlNode nodeProductCode = nodeModel.SelectSingleNode("Identity/ProductCode");
      if (nodeProductCode != null)
      {
        // The product code is read as hex, so "1A2B" becomes 6699; text that is not hex throws
        // FormatException.
        ProductCode = uint.Parse(nodeProductCode.InnerText, NumberStyles.HexNumber);
      }
      else
      {
        ProductCode = 0;
      }

      XmlNode nodeSwVersion = nodeModel.SelectSingleNode("Identity/SWVersion");
      if (nodeSwVersion != null)
      {
        SWVersion = nodeSwVersion.InnerText;
      }
      else
      {
        SWVersion = "";
      }

      Function = nodeModel.SelectSingleNode("Function");
      // The network name is used as a child element path under the model, so "Foo" selects the
      // model's Foo element. An empty name leaves NetworkFunction null, and every network feature
      // query then returns false.
      NetworkFunction = string.IsNullOrEmpty(networkname) ? null : nodeModel.SelectSingleNode(networkname);
    }
    #endregion
    #region Supporting Capablity List
    /// <summary>
    /// feature is an XPath relative to Function; the result is true when at least one node matches,
    /// and false when the model has no Function element.
    /// </summary>
    public bool IsFeatureAvailable(string feature)
    {
      bool ret = false;

      if (Function != null)
        ret = Function.SelectSingleNode(feature) != null;

      return ret;
    }
    public bool IsNetworkFeatureAvailable(string feature)
    {
      bool ret = false;

      if (NetworkFunction != null)
        ret = NetworkFunction.SelectSingleNode(feature) != null;

      return ret;
    }
    #endregion
    #region Motion Test
    /// <summary>
    /// Requires Function to be non-null. Each PositionStatus node must carry Obj. Option goes
    /// through bool.Parse, so only "true" or "false" (any case) are accepted and other text throws.
    /// </summary>
    public List<PositionStatus> GetPositionStatus()
    {
      List<PositionStatus> ret = new List<PositionStatus>();
      var nodes = Function.SelectNodes("MotionTest/PositionStatus");
      if (nodes.Count > 0)
      {
        foreach (XmlNode node in nodes)
        {
          string name = node.InnerText;
          string obj = node.Attributes["Obj"].Value;
          XmlAttribute attrUnit = node.Attributes["Unit"];
          string unit = attrUnit != null ? attrUnit.Value : "";
          XmlAttribute attrOption = node.Attributes["Option"];
          bool poption = attrOption != null ? bool.Parse(attrOption.Value) : false;

          ret.Add(new PositionStatus()
          {
            Name = name,
            Obj = obj,
            Unit = unit,
            Option = poption
          });
        }//...end of foreach
      }

      return ret;
    }

    public List<AxisStatus> GetAxisStatus() {
      List<AxisStatus> ret = new List<AxisStatus>();
      var nodes = Function.SelectNodes("MotionTest/AxisStatus");

      if (nodes != null) {
        foreach (XmlNode node in nodes) {
          string name = node.InnerText;
          // No is required on every AxisStatus node. A missing Visible attribute counts as
          // visible.
          int ano = int.Parse(node.Attributes["No"].Value);
          XmlAttribute attrVisible = node.Attributes["Visible"];
          bool avisible = attrVisible != null ? bool.Parse(attrVisible.Value) : true;

          ret.Add(new AxisStatus() { Name=name, No=ano, Visible=avisible });
        }//...end of foreach
      }

      return ret;
    }

    public List<UserIO> GetUserInput()
    {
      List<UserIO> ret = new List<UserIO>();
      int io_number = 0;

      var nodes = Function.SelectNodes("MotionTest/UserInput");
      if (nodes.Count > 0)
      {
        foreach (XmlNode node in nodes)
        {
          XmlAttribute attr = node.Attributes["No"];
          // A No attribute resets the running number, and nodes without one continue from the
          // previous number. For nodes with no No, then No="8", then no No, the numbers are 0, 8,
          // 9.
          io_number = attr != null ? int.Parse(attr.Value) : io_number;
          string name = node.InnerText;

          ret.Add(new UserIO(){
            No = io_number,
            Name = name
          });
          io_number++;
        }//...end of foreach
      }

      return ret;
    }

    public List<UserIO> GetUserOutput()
    {
      List<UserIO> ret = new List<UserIO>();
      int io_number = 0;

      var nodes = Function.SelectNodes("MotionTest/UserOutput");
      if (nodes.Count > 0)
      {
        foreach (XmlNode node in nodes)
        {
          XmlAttribute attr = node.Attributes["No"];
          io_number = attr != null ? int.Parse(attr.Value) : io_number;
          string name = node.InnerText;

          ret.Add(new UserIO()
          {
            No = io_number,
            Name = name
          });
          io_number++;
        }//...end of foreach
      }

      return ret;
    }

    public List<HomingMethod> GetHomingMethod() {
      List<HomingMethod> ret = new List<HomingMethod>();
      int method = 0;

      var nodes = Function.SelectNodes("MotionTest/HomingMethod");
      if (nodes.Count > 0)
      {
        foreach (XmlNode node in nodes)
        {
          XmlAttribute attr = node.Attributes["method"];
          // Numbering works as in GetUserInput, but the attribute is "method": nodes with
          // method="17", then none, get 17 and 18.
          method = attr != null ? int.Parse(attr.Value) : method;
          string name = node.InnerText;

          ret.Add(new HomingMethod()
          {
            No = method,
            Name = name
          });
          method++;
        }//...end of foreach
      }

      return ret;
    }
    #endregion
    #region Firmware Update
    public List<FirmwareDescrition> GetFirmwareDesc()
    {
      List<FirmwareDescrition> ret = new List<FirmwareDescrition>();

      var nodes = Function.SelectNodes("FirmwareUpdate/Firmware");
      if (nodes.Count > 0)
      {
        foreach (XmlNode node in nodes)
        {
          ret.Add(new FirmwareDescrition(node));
        }//...end of foreach
      }

      return ret;
    }

    /// <summary>
    /// Only the file name part of filepathname is matched. The result is true as soon as any
    /// firmware entry accepts it. An empty fwtype matches entries of any type.
    /// </summary>
    public bool VerifyFirmwareDesc(string fwtype, string filepathname, uint code)
    {
      bool ret = false;
      string filename = Path.GetFileName(filepathname);

      var fwdescList = GetFirmwareDesc();
      foreach (var fwdesc in fwdescList)
      {
        if (fwdesc.Verify(fwtype, filename, code))
        {
          ret = true;
          break;
        }
      }

      return ret;
    }

    #endregion
    #region Find Model Description
    /// <summary>
    /// The search is recursive. Files that fail to parse as XML are skipped. A model must score
    /// above zero and strictly above the best found so far. Ties therefore keep the first candidate
    /// seen: within a file that is the lowest Model in the file, because models are walked from
    /// last to first. Across files it is the earlier file in Directory.GetFiles order. The returned
    /// ModelIndex is the model's position in its file's Model list.
    /// </summary>
    public static ModelDescription FindModelDesc(ModelDescCompare comp)
    {
      XmlNode targetModel = null;
      uint targetIndex = 0;
      string targetfile = "";
      int look_weigth = 0;

      string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      //Load all of model xml files
      string[] modelxmlfiles = Directory.GetFiles(dir, "model_*.xml", SearchOption.AllDirectories);
      foreach (string xmlfile in modelxmlfiles)
      {
        try
        {
          //load the each xml file and check all model node
          var doc = new XmlDocument();
          doc.Load(xmlfile);
          XmlNodeList models = doc.SelectNodes("/Models/Model");
          if (models != null && models.Count > 0)
          {//if end of descending order. I don't like to Ascending order because recently added model description always top of file. 
            for (var m = models.Count - 1; m >= 0; m--)
            {
              XmlNode model = models[m];
              XmlNode identity = model.SelectSingleNode("Identity");
              int weight = comp.Compare(identity);
              //Try to find best matched model description file.
              if (weight > 0 && look_weigth < weight)
              {
                look_weigth = weight;
                targetIndex = (uint)m;
                targetfile = xmlfile;
                targetModel = model;
              }
            }
          }
        }
        catch(XmlException){}
      }//... end of for each

      if (targetModel == null)
        return null;

      return new ModelDescription(targetModel, comp.network, targetfile, targetIndex);
    }

    #endregion
  }//...end of cls. ModelDescription

  /// <summary>
  /// The firmware entry needs a name attribute; a missing or non-hex Code leaves the code at 0.
  /// </summary>
  public class FirmwareDescrition
  {
    readonly private XmlNode nodeFirmware;
    readonly private uint _code;
    public string Type
    {
      get { return _type; }
    }
    readonly private string _type = "";

    public FirmwareDescrition(XmlNode node)
    {
      nodeFirmware = node;
      _type = node.Attributes["name"].Value;

      XmlNode nodeCode = node.SelectSingleNode("Code");
      if (nodeCode != null)
      {
        uint.TryParse(nodeCode.InnerText, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out _code);
      }
    }

    /// <summary>
    /// The type check is skipped when type is empty, and the code must equal this entry's Code.
    /// Each Filename text is then tried first as a case-insensitive substring of filename, then as
    /// a regular expression. For example, "fw_v" accepts "FW_V12.bin". A Filename that is not a
    /// valid pattern and not a substring throws ArgumentException.
    /// </summary>
    public bool Verify(string type, string filename, uint code)
    {
      bool ret = false;

      if (type.Length > 0 && type != _type)
      {//there is not matched firmware type, else pass it
        return ret;
      }

      if (code == _code)
      {
        var nodeFilename = nodeFirmware.SelectNodes("Filename");
        if (nodeFilename.Count > 0)
        {
          foreach (XmlNode node in nodeFilename)
          {
            if (filename.IndexOf(node.InnerText, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
              ret = true;
            }
            else {
              //support a pattern code with regular expression
              Regex regex = new Regex(node.InnerText);
              if (regex.IsMatch(filename))
              {
                ret = true;
              }
            }
          }//..end of foreach
        }
      }//...end of if

      return ret;
    }
  }//...end of cls. FirmwareDescription

  /// <summary>
  /// The caller sets the public fields and then calls Compare once per Identity node. An empty
  /// string, or uint.MaxValue for productcode, means "not specified".
  /// </summary>
  public class ModelDescCompare
  {
    /// <summary>
    /// Each criterion adds points. A match adds 100 (500 for device name), a mismatch adds -10000,
    /// and a value missing from the XML adds 1. A value unspecified by the caller adds 100 when the
    /// XML also lacks it, and 1 otherwise. For example, a matching network, device name and product
    /// code, no SWVersion on either side, and an XML without HWVersion give 100+500+100+100+1 =
    /// 801.
    /// </summary>
    public int Compare(XmlNode nodeIdentity) {
      int weight = 0;

      XmlNode nodenetwork = nodeIdentity.SelectSingleNode("Network");
      XmlNode nodedevicename = nodeIdentity.SelectSingleNode("DeviceName");
      XmlNode nodeproductcode = nodeIdentity.SelectSingleNode("ProductCode");
      XmlNode nodeswver = nodeIdentity.SelectSingleNode("SWVersion");
      XmlNode nodehwver = nodeIdentity.SelectSingleNode("HWVersion");
      
      //weight determine
      if (nodenetwork == null || string.IsNullOrEmpty(nodenetwork.InnerText)) {
        weight += 1;
      }else {
        // Network is the exception: an XML network is compared even when the caller's network is
        // empty, so any non-empty XML network then scores -10000.
        weight += nodenetwork.InnerText.Equals(network) ? 100 : -10000;
      }

      if (string.IsNullOrEmpty(devicename)) {
        weight += nodedevicename == null ? 100 : 1;
      }else {
        if (nodedevicename == null) {
          weight += 1;
        }else {
          weight += nodedevicename.InnerText.Equals(devicename) ? 500 : -10000;
        }
      }

      if (productcode == uint.MaxValue) {
        weight += nodeproductcode == null ? 100 : 1;
      }else {
        if (nodeproductcode == null) {
          weight += 1;
        }else {
          uint compProdCode = uint.MaxValue;
          // TryParse sets compProdCode to 0 on failure, so an unreadable XML code only matches a
          // requested product code of 0.
          uint.TryParse(nodeproductcode.InnerText, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out compProdCode);
          weight += compProdCode == productcode ? 100 : -10000;
        }
      }

      if (string.IsNullOrEmpty(swver)) {
        weight += nodeswver == null ? 100 : 1;
      }else {
        if (nodeswver == null) {
          weight += 1;
        }else {
          // Version "2.0" is split into parts, and part i is compared with child ver{i+1}. A part
          // lower than the XML value, or a part that is not a number, scores -10000. A missing
          // verN adds 1.
          var target_swvers = swver.Split('.');
          for (int i = 0; i < target_swvers.Length; i++) {
            var compSwver = nodeswver.SelectSingleNode(string.Format("ver{0}",i+1));
            int transVerNum, compVerNum;

            if (compSwver != null) {
              if (!int.TryParse(target_swvers[i], out transVerNum) || !int.TryParse(compSwver.InnerText, out compVerNum)){
                weight += -10000;
              } else if (transVerNum < compVerNum) {
                weight += -10000;
              } else if (transVerNum == 0) {
                weight += 100;
              }else {
                // This is integer division, so for 0 < compVerNum ≤ transVerNum the fraction is 0
                // and the step adds 100. For compVerNum 0 and transVerNum 2 it is 2/2 = 1, adding
                // 0.
                weight += 100 - 100 * ((transVerNum - compVerNum) / transVerNum);
              }
            }else {
              //ignore version digit
              weight += 1;
            }
          }
        }//...end of null swver comparing
      }

      if (string.IsNullOrEmpty(hwver)) {
        weight += nodehwver == null ? 100 : 1;
      }else {
        if (nodehwver == null) {
          weight += 1;
        }else {
          weight += nodehwver.InnerText.Equals(this.hwver) ? 100 : -10000;
        }
      }

      return weight;
    }

    public string network = "";
    public string devicename = "";
    public uint productcode = uint.MaxValue;
    public string hwver = "";
    public string swver = "";

  }//...end of cls. ModelDescCompare
}
