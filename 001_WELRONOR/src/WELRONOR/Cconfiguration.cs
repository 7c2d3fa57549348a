using System;
using System.Collections.Generic;
using System.Linq;

namespace WELRONOR
{
    class Cconfiguration
    {


        public static string iniPath = "";

        string m_sysPath = null;
        string path;


        public Dictionary<string, string> m_sysMap = null;
        /// <summary>
        /// If the device name matches neither label, iniPath keeps its previous value, which is
        /// empty on the first call.
        /// </summary>
        public void initSettingMap(string language) //"chinese"
        {

            path = System.Environment.CurrentDirectory + "/projects/Configration/chinese/";
            //compute path
            //判断编辑软件
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                iniPath = System.Environment.CurrentDirectory + "/projects/Configration/chinese//config_SERVO.ini";
            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器") || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                iniPath = System.Environment.CurrentDirectory + "/projects/Configration/chinese//config_general_Inveter.ini";
            }


            //set path
            setSysPath(path);



            // Get all section names
            List<string> sectionnames = MyNamespace.IniFile.GetAllSectionNames(iniPath);
            Dictionary<string, string> retval = new Dictionary<string, string>();
            // ToDictionary throws ArgumentException on a repeated key, so keys must be unique
            // across all sections. Each call starts afresh, so a second call on one instance
            // reloads the file.
            retvaltotal = new Dictionary<string, string>();
            foreach (string section in sectionnames)
            {
                // Get the values from the section
                retval = MyNamespace.IniFile.GetSectionValues(section);

                //ToDictionary
                retvaltotal = retvaltotal.Concat(retval).ToDictionary(k => k.Key, v => v.Value);
            }

            // After this, m_sysMap and getSysMap() refer to the same dictionary.
            m_sysMap = retvaltotal;
        }


        /**
         * Sets the system path.
         * 
         * @param	sysPath	The system path.
         */
        public void setSysPath(string sysPath)
        {
            m_sysPath = sysPath;
        }


        /**
         * Gets the system path.
         * 
         * @returns	null if it fails, else the system path.
         */
        public string getSysPath()
        {
            return m_sysPath;
        }


        /**
         * Gets system map.
         * 
         * @returns	null if it fails, else the system map.
         */
        public Dictionary<string, string> getSysMap()
        {
            // Returns an empty dictionary, not null, until initSettingMap has run.
            return retvaltotal;
        }
        public Dictionary<string, string> retvaltotal = new Dictionary<string, string>();

    }
}
