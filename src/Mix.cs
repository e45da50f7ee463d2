/*
 * Gates use of the add-in on a machine check and a trial window, both read from an XML config
 * whose values are stored as underscore-separated hex character codes. getXMLInfo is the shared
 * reader: it finds the config under the user's roaming ESRI folder for this add-in, extracts it
 * from the installed add-in package on first use, and decodes one named element. rightHDID
 * compares the C: volume serial with the stored one. canUse checks the begin and end dates through
 * overDate and records the latest use time through writeInOperateTime, which rewrites the config.
 * The failed checks show a message box and return false.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using Microsoft.Win32;
using System.IO;
using System.Text;

namespace QuickMapping
{
    [ComVisible(false)]
    public class Mix
    {
        /// <summary>
        /// Decodes the first HD element of a myCon.xml resolved against the current working
        /// directory, not the roaming path getXMLInfo uses. Each underscore-separated piece is read
        /// as a hexadecimal character code, so "41_42" becomes "AB".
        /// </summary>
        public static string readHD()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load("myCon.xml");
            XmlElement rootElem = doc.DocumentElement;
            XmlNodeList newsHDList = doc.GetElementsByTagName("HD");
            string strHD = newsHDList[0].InnerText;
            string hd = strHD; //转码
            string[] strs = hd.Split('_');
            string lj = "";
            for (int i = 0; i < strs.Length; i++)
            {
                int n = Convert.ToInt32(strs[i], 16);
                string s = char.ConvertFromUtf32(n);
                char c = (char)n;
                lj = lj + c;
            }
            return lj;
        }

        /// <summary>
        /// Decodes the first element called nodeName in the roaming config, the same way readHD
        /// does. When that config is absent, the add-in's .esriaddin package in the user's
        /// Documents\ArcGIS\AddIns folder and the roaming add-in folder are passed to UnZipFile,
        /// and the file is then loaded from that folder's Install subfolder.
        /// </summary>
        public static string getXMLInfo(string nodeName)
        {
            string sLocalAppData = Environment.GetEnvironmentVariable("AGSDESKTOPJAVA");
            string[] strs0 = sLocalAppData.Split('\\');
            string dllPath = @"";
            dllPath = "Desktop10.1";
            string dllPath2 = @"C:\users\" + Environment.UserName + "\\Documents\\ArcGIS" + @"\AddIns\" + dllPath + @"\" + ThisAddIn.AddInID;

            string ICOPath = @"C:\users\" + Environment.UserName + @"\AppData\Roaming\ESRI" + @"\" + ThisAddIn.AddInID;
            string dllPath3 = ICOPath + @"\Install\myCon.xml";

            if (!File.Exists(dllPath3))
            {
                if (!Directory.Exists(ICOPath))
                {
                    try
                    {
                        Directory.CreateDirectory(ICOPath);
                    }
                    catch (Exception e)
                    {
                        System.Windows.Forms.MessageBox.Show(e.Message.ToString());
                        // If the folder cannot be created there is nowhere to extract to, so the
                        // error is shown and an empty string is returned; callers that parse the
                        // result as a date or number then throw.
                        return "";
                    }
                }
                string myFilePath = ThisAddIn.Name + ".esriaddin";
                string[] sPath = new string[2] { dllPath2 + @"\" + myFilePath, ICOPath };
                UnzipAddins Unziper = new UnzipAddins();
                string retStr = "s";
                Unziper.UnZipFile(sPath[0], sPath[1], out retStr);
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(dllPath3);
            XmlElement rootElem = doc.DocumentElement;
            XmlNodeList newHDList = doc.GetElementsByTagName(nodeName);
            string strHD = newHDList[0].InnerText;
            string hd = strHD; //转码
            string[] strs = hd.Split('_');
            string lj = "";
            for (int i = 0; i < strs.Length; i++)
            {
                int n = Convert.ToInt32(strs[i], 16);
                string s = char.ConvertFromUtf32(n);
                char c = (char)n;
                lj = lj + c;
            }

            return lj;
        }

        private static string GetHardDiskID()
        {
            string hardDiskID = "";
            try
            {
                System.Management.ManagementObject disk = new System.Management.ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
                hardDiskID = disk.Properties["VolumeSerialNumber"].Value.ToString();
                disk = null;
                return hardDiskID.Trim();
            }
            catch
            {
                // Any WMI failure yields this fixed string instead of an exception, and rightHDID
                // compares it with the stored value like a real serial.
                return "uHnIk";
            }
        }

        /// <summary>
        /// True only when the current serial equals the decoded HD value exactly, using ordinal,
        /// case-sensitive comparison; otherwise a not-authorised message is shown before false is
        /// returned.
        /// </summary>
        public static bool rightHDID()
        {
            bool ret = false;
            string currentHD = GetHardDiskID();
            string hd =getXMLInfo("HD");
            if (currentHD == hd)
            {
                ret = true;
            }
            if (!ret)
            {
                System.Windows.Forms.MessageBox.Show("插件在该机器没有授权，请联系插件的开发人员");
            }
            return ret;
        }

        /// <summary>
        /// Compares today with the decoded Bn (begin) and Dt (end) dates in whole days, then
        /// records this use through writeInOperateTime.
        /// </summary>
        public static bool overDate()
        {
            bool ret = true;

            //读取开始日期和结束日期
            string BeginDate = getXMLInfo("Bn");
            DateTime dtBeginDate = converDate(BeginDate);

            string EndDate = getXMLInfo("Dt");
            DateTime dtEndDate = converDate(EndDate);

            //试用次数
            int intUse = int.Parse(getXMLInfo("InUse"));

            //判断时间
            TimeSpan ts = DateTime.Now.Date - dtBeginDate.Date;
            //当前时间与开始日期相差天数
            int days = ts.Days;
            if (days < 0)
            {
                System.Windows.Forms.MessageBox.Show("系统日期修改过，不符合插件使用日期，请改回当前正确日期");
                return false;
            }

            //比较当前时间是否在结束日期前
            TimeSpan ts2 = DateTime.Now.Date - dtEndDate.Date;
            int days2 = ts2.Days;

            // The end date itself still passes: on that day days2 is 0, and only the day after
            // gives 1 and fails.
            if (days2 > 0)
            {
                System.Windows.Forms.MessageBox.Show("插件试用已过期，请联系开发人员");
                ret = false;
                return false;
            }

            //写入第二次使用日期
            writeInOperateTime();

            return ret;
        }

        /// <summary>
        /// 修改最近一次的使用日期
        /// </summary>
        /// <returns></returns>
        private static bool writeInOperateTime()
        {
            bool ret = true;
            string operatTime = getXMLInfo("operTime");

            DateTime operDate = converDateTime(operatTime);

            // If the clock has not moved past the last recorded use, the date is taken as wound
            // back and false is returned. Otherwise operTime is overwritten with the current time,
            // so each successful call raises the bar for the next one.
            if (DateTime.Now > operDate)
            {
                //修改操作日期
                //读取xml
                string dllPath = @"";
                dllPath = @"C:\users\" + Environment.UserName + @"\AppData\Roaming\ESRI" + @"\" + ThisAddIn.AddInID;
                string dllPath2 = dllPath + @"\Install\myCon.xml";

                XmlDocument doc = new XmlDocument();
                doc.Load(dllPath2);
                XmlNodeList newsHDList = doc.GetElementsByTagName("operTime");
                XmlElement item = newsHDList[0] as XmlElement;

                string CT = System.DateTime.Now.Year.ToString() + @"/" + System.DateTime.Now.Month.ToString() + @"/" + System.DateTime.Now.Day.ToString();
                string CT1 = CT + @"/" + System.DateTime.Now.Hour.ToString() + @"/" + System.DateTime.Now.Minute.ToString() + @"/" + System.DateTime.Now.Second.ToString();

                // Hex-encoding the ASCII bytes mirrors the per-piece decoding in getXMLInfo, so
                // the next read gets the same text back: "1/2" is stored as "31_2f_32".
                item.InnerText = StringToHexString(CT1, System.Text.Encoding.ASCII);

                doc.Save(dllPath2);
            }
            else
            {
                ret = false;
                System.Windows.Forms.MessageBox.Show("系统日期修改过，与最近一次操作时间不相符，请改回当前正确日期");
            }

            return ret;
        }

        /// <summary>
        /// 解码日期
        /// </summary>
        /// <param name="dateString"></param>
        /// <returns></returns>
        private static DateTime converDate(string dateString)
        {
            // Needs at least three slash-separated integers: year, month and day. Extra parts are
            // ignored, and a missing part or an impossible date throws.
            string[] strs = dateString.Split('/');
            int year = int.Parse(strs[0]);
            int month = int.Parse(strs[1]);
            int day = int.Parse(strs[2]);
            DateTime tempDate = new DateTime(year, month, day);
            return tempDate;
        }

        /// <summary>
        /// 解码日期以及时间
        /// </summary>
        /// <param name="dateString"></param>
        /// <returns></returns>
        private static DateTime converDateTime(string dateString)
        {
            string[] strs = dateString.Split('/');
            int year = int.Parse(strs[0]);
            int month = int.Parse(strs[1]);
            int day = int.Parse(strs[2]);

            int hour = int.Parse(strs[3]);
            int minute = int.Parse(strs[4]);
            int second = int.Parse(strs[5]);

            DateTime tempDate = new DateTime(year, month, day, hour, minute, second);
            return tempDate;
        }

        /// <summary> 
        /// 把字符串转为16进制字符串 
        /// </summary> 
        /// <param name="s"></param> 
        /// <param name="encode"></param> 
        /// <returns></returns> 
        private static string StringToHexString(string s, Encoding encode)
        {
            // Each byte becomes lowercase hex without padding, so 0x0A is written "a". The pieces
            // are joined with '_' and nothing trails the last one; an empty input gives an empty
            // string.
            byte[] b = encode.GetBytes(s);//按照指定编码将string编程字节数组 
            string result = string.Empty;
            for (int i = 0; i < b.Length; i++)
            {
                if (i == b.Length - 1)
                {
                    result += Convert.ToString(b[i], 16);
                }
                else
                {
                    result = result + Convert.ToString(b[i], 16) + "_";
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the date checks and then writeInOperateTime again. Because overDate already stored
        /// the current time, the second call compares against that value, which is truncated to
        /// whole seconds.
        /// </summary>
        public static bool canUse()
        {
            bool ret = true;
            if (!overDate())
                return false;

            if (!writeInOperateTime())
                return false;

            return ret;
        }
    }
}
