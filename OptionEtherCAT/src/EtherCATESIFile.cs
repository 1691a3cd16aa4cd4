/*
 * Reads an EtherCAT device description XML string and extracts, for one device chosen by product
 * code and revision number, either its object dictionary or its diagnosis message texts. Both
 * public entry points parse the string with external resolution turned off. They return an empty
 * collection when parsing fails or no device matches, and they share _FindDevice to locate the
 * Device element. Objects come from the device's Profile/Dictionary section. An object with
 * SubItem info is expanded through the DataTypes section into a parent entry plus sub-entries, and
 * each entry's Flags become a ushort access bit mask through _LoadFlags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace OptionEtherCAT
{
    public class EtherCATESIFile
    {
        /// <summary>
        /// Malformed XML, a product code and revision that match no Device, and a device with no
        /// usable objects all produce the same empty list, so callers only ever see a list and
        /// never an exception from parsing.
        /// </summary>
        public static List<EtherCATObjectInfo> LoadObjectDictionary(string xmlstring, uint productcode, uint revisionno)
        {
            var lstObjectInfo = new List<EtherCATObjectInfo>();
            var doc = new XmlDocument();
            // With XmlResolver set to null, LoadXml does not fetch external DTDs or entities that
            // the document refers to.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xmlstring);
            }
            catch(Exception)
            {
                return lstObjectInfo;
            }
            XmlNode nodeDevice = _FindDevice(doc, productcode, revisionno);
            if(nodeDevice != null)
            {
                lstObjectInfo = _LoadObjects(nodeDevice); 
            }
            return lstObjectInfo;
        }
        /// <summary>
        /// Walks every Device under /EtherCATInfo/Descriptions/Devices in document order and
        /// returns the first one whose Type child has both a ProductCode and a RevisionNo attribute
        /// equal to the arguments, or null if none does.
        /// </summary>
        static XmlNode _FindDevice(XmlDocument doc, uint productcode, uint revisionno)
        {
            var nodeList = doc.SelectNodes("/EtherCATInfo/Descriptions/Devices/Device");
            foreach (XmlNode nodeDevice in nodeList)
            {
                XmlNode nodeIdentity = nodeDevice.SelectSingleNode("Type");
                if (nodeIdentity != null)
                {
                    XmlAttribute attrCode = nodeIdentity.Attributes["ProductCode"];
                    XmlAttribute attrVer = nodeIdentity.Attributes["RevisionNo"];
                    if (attrCode != null && attrVer != null)
                    {
                        uint nCode = 0, nVer = 0;
                        // The first two characters of each attribute value are dropped as a prefix
                        // and the rest is read as hex, so "#x00001234" gives 0x1234. A failed
                        // parse leaves the out value at 0, so such a device matches only when the
                        // requested code or revision is 0.
                        UInt32.TryParse(attrCode.Value.Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out nCode);
                        UInt32.TryParse(attrVer.Value.Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out nVer);
                        if (productcode == nCode && revisionno == nVer)
                        {
                            return nodeDevice;
                        }

                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Builds one entry per Object under Profile/Dictionary/Objects. An object is skipped if it
        /// lacks Index, Name, BitSize, Type or Flags, if its Index is not hex after a two-character
        /// prefix, or if its BitSize is not a decimal number. Objects with no Info/SubItem become a
        /// single entry at subindex 0. The others are expanded by _LoadSubIndex and dropped when it
        /// returns null.
        /// </summary>
        static List<EtherCATObjectInfo> _LoadObjects(XmlNode nodeDevice)
        {
            var lstObjectInfo = new List<EtherCATObjectInfo>();

            // These locals are shared across loop iterations, and every iteration that reaches Add
            // assigns each of them again first, so no value carries over from a previous object.
            ushort uIndex = 0;
            string sName;
            ushort uType = 0;
            ushort uBitlength = 0;
            ushort uAccess = 0;


            var nodeObjectList = nodeDevice.SelectNodes("Profile/Dictionary/Objects/Object");
            foreach (XmlNode nodeObject in nodeObjectList)
            {
                EtherCATObjectInfo objectInfo = null;

                XmlNode nodeIndex = nodeObject.SelectSingleNode("Index");
                if (nodeIndex == null) continue;
                if (!UInt16.TryParse(nodeIndex.InnerText.Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out uIndex)) continue;

                XmlNode nodeName = nodeObject.SelectSingleNode("Name");
                if (nodeName == null) continue;
                sName = nodeName.InnerText;

                XmlNode nodeBitsize = nodeObject.SelectSingleNode("BitSize");
                if (nodeBitsize == null) continue;
                if (!UInt16.TryParse(nodeBitsize.InnerText, out uBitlength)) continue;

                XmlNode nodeType = nodeObject.SelectSingleNode("Type");
                if (nodeType == null) continue;
                // The converted type code is used for a plain entry, but the raw Type text is what
                // _LoadSubIndex needs later, because it is matched against DataType names.
                uType = EtherCATObjectBase.ConvertType(nodeType.InnerText);

                XmlNode nodeFlag = nodeObject.SelectSingleNode("Flags");
                if (nodeFlag == null) continue;
                uAccess = _LoadFlags(nodeFlag);

                var nodeSubItems = nodeObject.SelectNodes("Info/SubItem");
                if(nodeSubItems == null || nodeSubItems.Count<=0)
                {
                    objectInfo = new EtherCATObjectInfo(uIndex, 0);
                    objectInfo.UpdateObjectInfo(sName, uType, uBitlength, uAccess);
                }
                else
                {
                    // The object's own BitSize and Flags are passed in, but _LoadSubIndex replaces
                    // them with the BitSize and Flags of the data type's first SubItem when it
                    // builds the parent entry.
                    objectInfo = _LoadSubIndex(nodeDevice, nodeType.InnerText, uIndex, sName, uBitlength, uAccess);
                    if(objectInfo==null)
                    {
                        continue;
                    }
                }
                lstObjectInfo.Add(objectInfo);
            }

            return lstObjectInfo;
        }
        /// <summary>
        /// Finds the DataType named typeParent and builds the parent entry from its first SubItem's
        /// Type, BitSize and Flags, keeping the object's name, then one sub-entry per later
        /// SubItem. It returns null when the type is not found, when it has fewer than two
        /// SubItems, or when the first SubItem lacks Type, BitSize or Flags or has a non-numeric
        /// BitSize.
        /// </summary>
        static EtherCATObjectInfo _LoadSubIndex(XmlNode nodeDevice, string typeParent, ushort index, string name, ushort length, ushort access)
        {
            EtherCATObjectInfo objInfo = null;
            var nodeType = _FindDataTypeNode(nodeDevice, typeParent);
            byte uMaxSubindex = 0;
            if(nodeType != null)
            {
                var nodeList = nodeType.SelectNodes("SubItem");
                if(nodeList!=null && nodeList.Count>1)
                {
                    XmlNode nodeSubType, nodeSubBitSize, nodeSubFlag;
                    XmlNode nodeSubidx, nodeSubName;
                    ushort subLength, subAccess, subType;

                    nodeSubType = nodeList[0].SelectSingleNode("Type");
                    if (nodeSubType == null) return null;
                    subType = EtherCATObjectBase.ConvertType(nodeSubType.InnerText);

                    nodeSubBitSize = nodeList[0].SelectSingleNode("BitSize");
                    if (nodeSubBitSize == null) return null;
                    if (!UInt16.TryParse(nodeSubBitSize.InnerText, out length)) return null;

                    nodeSubFlag = nodeList[0].SelectSingleNode("Flags");
                    if (nodeSubFlag == null) return null;
                    access = _LoadFlags(nodeSubFlag);
                    objInfo = new EtherCATObjectInfo(index, 0);
                    objInfo.UpdateObjectInfo(name, subType, length, access);

                    // SubItems are read from index 1 onward because index 0 already gave the
                    // parent entry. A SubItem missing Name, Type, BitSize or Flags, or with a
                    // non-numeric BitSize, ends the loop, and the sub-entries added so far are
                    // kept.
                    for (int n = 1; n < nodeList.Count; n++)
                    {
                        var n1 = nodeList[n];
                        nodeSubidx = n1.SelectSingleNode("SubIdx");
                        nodeSubName = n1.SelectSingleNode("Name");
                        nodeSubType = n1.SelectSingleNode("Type");
                        nodeSubBitSize = n1.SelectSingleNode("BitSize");
                        nodeSubFlag = n1.SelectSingleNode("Flags");
                        if (nodeSubName == null || nodeSubType == null || nodeSubBitSize == null || nodeSubFlag == null) break;
                        name = nodeSubName.InnerText;
                        if (!UInt16.TryParse(nodeSubBitSize.InnerText, out subLength)) break;
                        subAccess = _LoadFlags(nodeSubFlag);

                        subType = EtherCATObjectBase.ConvertType(nodeSubType.InnerText);

                        // A SubItem named exactly "Elements" refers to an array DataType. Its
                        // BaseType and ArrayInfo/Elements count flatten the array into that many
                        // sub-entries, numbered on from the current uMaxSubindex. If the array
                        // DataType is not found, this SubItem adds nothing and the loop moves on.
                        if (name.Equals("Elements"))
                        {
                            var nodeElementType = _FindDataTypeNode(nodeDevice, nodeSubType.InnerText);
                            if (nodeElementType != null)
                            {
                                var nodeElementBaseType = nodeElementType.SelectSingleNode("BaseType");
                                var nodeElementCount = nodeElementType.SelectSingleNode("ArrayInfo/Elements");
                                int iElementCount = 0;

                                if (nodeElementBaseType == null || nodeElementCount == null) break;
                                subType = EtherCATObjectBase.ConvertType(nodeElementBaseType.InnerText);
                                if (!Int32.TryParse(nodeElementCount.InnerText, out iElementCount)) break;

                                for(int iElement = 0;iElement<iElementCount; iElement++)
                                {
                                    uMaxSubindex++;

                                    var subInfo = new EtherCATSubObjectInfo(index, uMaxSubindex);
                                    // Each element gets an equal share of the SubItem's BitSize by
                                    // integer division, so BitSize 64 with 4 elements gives 16
                                    // bits each. Names use three zero-padded digits, such as
                                    // "SubIndex 001".
                                    subInfo.UpdateObjectInfo(String.Format("SubIndex {0:D3}", uMaxSubindex), subType, (ushort)(subLength / iElementCount), subAccess);
                                    objInfo.SubObjects.Add(subInfo);
                                }
                            }
                        }
                        else
                        {
                            // An ordinary SubItem takes its subindex from SubIdx, read as a
                            // decimal byte. A missing or unparseable SubIdx ends the loop.
                            if (nodeSubidx == null || !byte.TryParse(nodeSubidx.InnerText, out uMaxSubindex)) break;
                            var subInfo = new EtherCATSubObjectInfo(index, uMaxSubindex);
                            subInfo.UpdateObjectInfo(name, subType, subLength, subAccess);
                            objInfo.SubObjects.Add(subInfo);
                        }
                    }
                }
            }
            // MaxSubIndex gets the subindex of the last sub-entry created, or 0 if none was
            // created. That is the largest subindex only when the SubItems appear in ascending
            // order.
            if (objInfo != null) objInfo.MaxSubIndex = uMaxSubindex;
            return objInfo;
        }
        /// <summary>
        /// Builds the access mask from the children of Flags. Access "ro" sets the read bits for
        /// PreOP, SafeOP and Operational, and "rw" sets those plus write bits. Backup and
        /// PdoMapping each add one more bit. Comparisons ignore case, and unknown values, or a
        /// missing Access, add nothing.
        /// </summary>
        static ushort _LoadFlags(XmlNode nodeFlag)
        {
            ushort access = 0;
            if(nodeFlag != null)
            {
                var nodeAccess = nodeFlag.SelectSingleNode("Access");
                if(nodeAccess != null)
                {
                    string sAccessType, sRestriction;
                    sAccessType = nodeAccess.InnerText;
                    if (sAccessType.Equals("ro", StringComparison.CurrentCultureIgnoreCase))
                    {
                        access = (ushort)(access | Access.ACCESS_READ_PREOP | Access.ACCESS_READ_SAFEOP | Access.ACCESS_READ_OPERATIONAL);
                    }
                    else if (sAccessType.Equals("rw", StringComparison.CurrentCultureIgnoreCase))
                    {
                        access = (ushort)(access | Access.ACCESS_READ_PREOP | Access.ACCESS_READ_SAFEOP | Access.ACCESS_READ_OPERATIONAL);

                        // WriteRestrictions narrows the write bits. "PreOP" allows writing in
                        // PreOP only, and "SafeOP" allows PreOP and SafeOP. Any other value, or no
                        // attribute at all, allows writing in all three states.
                        XmlAttribute attrRestriction = nodeAccess.Attributes["WriteRestrictions"];
                        if (attrRestriction != null)
                        {
                            sRestriction = attrRestriction.Value;
                            if (sRestriction.Equals("PreOP", StringComparison.CurrentCultureIgnoreCase))
                            {
                                access = (ushort)(access | Access.ACCESS_WRITE_PREOP);
                            }
                            else if (sRestriction.Equals("SafeOP", StringComparison.CurrentCultureIgnoreCase))
                            {
                                access = (ushort)(access | Access.ACCESS_WRITE_PREOP | Access.ACCESS_WRITE_SAFEOP);
                            }
                            else
                            {
                                access = (ushort)(access | Access.ACCESS_WRITE_PREOP | Access.ACCESS_WRITE_SAFEOP | Access.ACCESS_WRITE_OPERATIONAL);
                            }
                        }
                        else
                        {
                            access = (ushort)(access | Access.ACCESS_WRITE_PREOP | Access.ACCESS_WRITE_SAFEOP | Access.ACCESS_WRITE_OPERATIONAL);
                        }
                    }
                }
                // Only the exact text "1" in Backup marks the entry as non-volatile.
                var nodeBackup = nodeFlag.SelectSingleNode("Backup");
                if(nodeBackup != null)
                {
                    if (nodeBackup.InnerText.Equals("1", StringComparison.CurrentCultureIgnoreCase))
                    {
                        access = (ushort)(access | Access.ACCESS_NON_VOLATILE);
                    }
                }
                // PdoMapping "t" sets the TX mapping bit and "r" sets the RX bit. Any other text
                // sets neither.
                var nodePdoMapping = nodeFlag.SelectSingleNode("PdoMapping");
                if(nodePdoMapping != null)
                {
                    string sPdoMapping = nodePdoMapping.InnerText;
                    if(sPdoMapping.Equals("t",StringComparison.CurrentCultureIgnoreCase))
                    {
                        access = (ushort)(access | Access.ACCESS_PDO_MAPPING_TX);
                    }
                    else if(sPdoMapping.Equals("r",StringComparison.CurrentCultureIgnoreCase))
                    {
                        access = (ushort)(access | Access.ACCESS_PDO_MAPPING_RX);
                    }
                }
            }
            return access;
        }
        /// <summary>
        /// Returns the first DataType under the device's Profile/Dictionary/DataTypes whose Name
        /// text equals type exactly, with case counting, or null if none matches.
        /// </summary>
        static XmlNode _FindDataTypeNode(XmlNode nodeDevice, string type)
        {
            var nodeTypeList = nodeDevice.SelectNodes("Profile/Dictionary/DataTypes/DataType");
            foreach (XmlNode nodeType in nodeTypeList)
            {
                var nodeName = nodeType.SelectSingleNode("Name");
                if (type.Equals(nodeName.InnerText))
                {
                    return nodeType;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same parse and device lookup as LoadObjectDictionary, returning an empty
        /// dictionary on malformed XML or when no device matches.
        /// </summary>
        public static Dictionary<ushort, string> LoadDiagnosisHistory(string xmlstring, uint productcode, uint revisionno)
        {
            var diagmessages = new Dictionary<ushort, string>();
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xmlstring);
            }
            catch (Exception)
            {
                return diagmessages;
            }
            XmlNode nodeDevice = _FindDevice(doc, productcode, revisionno);
            if (nodeDevice != null)
            {
                diagmessages = _LoadDiagnosisMessages(nodeDevice);
            }
            return diagmessages;
        }
        /// <summary>
        /// Maps each DiagMessage's TextId, read as hex after a two-character prefix, to its
        /// MessageText. Messages missing either element, or with an unparseable TextId, are
        /// skipped. A TextId that appears twice makes Dictionary.Add throw an ArgumentException,
        /// and nothing here catches it.
        /// </summary>
        static Dictionary<ushort, string> _LoadDiagnosisMessages(XmlNode nodeDevice)
        {
           
            var lstDiagMessages = new Dictionary<ushort, string>();
            ushort uIndex = 0;
            string sName;

            var nodeMessagelist = nodeDevice.SelectNodes("Profile/DiagMessages/DiagMessage");
            foreach (XmlNode nodeMessage in nodeMessagelist)
            {
                XmlNode nodeIndex = nodeMessage.SelectSingleNode("TextId");
                if (nodeIndex == null) continue;
                if (!UInt16.TryParse(nodeIndex.InnerText.Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out uIndex)) continue;

                XmlNode nodeName = nodeMessage.SelectSingleNode("MessageText");
                if (nodeName == null) continue;
                sName = nodeName.InnerText;
                lstDiagMessages.Add(uIndex, sName);
            }
            return lstDiagMessages;
        }
    }
}
