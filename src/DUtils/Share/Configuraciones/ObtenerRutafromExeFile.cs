/*
 * Reads the "ruta" setting from an XML .exe.config file. ObtenerRuta loads the file without an XML
 * resolver and passes every "setting" element to getParameterFromSettingNode. When any attribute
 * of that element equals "ruta", the text of its child "value" element is stored in Ruta.
 * ObtenerRuta returns Ruta, or null when the file cannot be loaded.
 */
using System;
using System.Diagnostics;
using System.Xml;
using DUtils.LoggerD;

namespace DUtils.Share.Configuraciones
{
    public class ObtenerRutafromExeFile
    {

        #region "Propiedades publicas"
        public string Ruta { get; private set; }
        public string CurrentParameter { get; private set; } 
        public bool ParametrosOk { get; private set; }
        #endregion
        #region "Propiedades privadas"
        private XmlDocument doc = null;
        #endregion

        public string ObtenerRuta(string path)
        {
            SimpleLogger.Info("Intenandi procesar " + path, true);
            doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(path);
                this.ParametrosOk = true;
                XmlNodeList values = doc.GetElementsByTagName("setting");
                foreach (XmlNode item in values)
                {
                    getParameterFromSettingNode(item);
                }
                Debug.WriteLine("ruta:" + this.Ruta);
                // If no setting matches, Ruta keeps its earlier value, which is null on a new
                // instance. With several matching settings, the last one wins.
                return this.Ruta;
            }
            catch (Exception ex)
            {
                SimpleLogger.Error(ex.Message);
                return null;
            }
        }

        public void getParameterFromSettingNode(XmlNode settingNode)
        {
            XmlAttributeCollection atributos = settingNode.Attributes;
            foreach (XmlAttribute atributo in atributos)
            {

                switch (atributo.Value)
                {
                    case "ruta":
                        this.CurrentParameter = "ruta";
                        this.Ruta = getValueToNode(settingNode);
                        break;
                    default:
                        this.CurrentParameter = string.Empty;
                        break;
                }
            }
        }

        private string getValueToNode(XmlNode node)
        {
            XmlNode nodeValue = node.SelectSingleNode("value");
            // A "ruta" setting with no value element sets Ruta to an empty string and marks
            // ParametrosOk false, and ObtenerRuta still returns that empty string.
            if (nodeValue == null)
            {
                SimpleLogger.Error("El nodo value no existe para el parametro : " + this.CurrentParameter);
                this.ParametrosOk = false;
                return string.Empty;
            }
            return nodeValue.InnerText;
        }


    }

}
