/*
 * Reads MariaDB connection settings from an XML .exe.config file into the Configuracion fields
 * this class inherits. obtenerArchivo loads the file and hands every "setting" element to
 * getParameterFromSettingNode. That method maps the keys server, un, up and port to Servidor,
 * Usuario, Password and Puerto and reads each one through getValueToNode, which counts the values
 * found. obtenerArchivo returns the object itself only when the count equals four, and null
 * otherwise.
 */
using System;
using System.Xml;
using DUtils.LoggerD;
using DUtils.Models;

namespace DUtils.Plus
{
    public class ObtenerExeConfigPlus : Configuracion
    {
        #region "Propiedades publicas"

        public bool ParametrosOk { set; get; }

        #endregion

        #region "Propiedades privadas"

        int CountParameter { set; get; }
        XmlDocument doc = null;
        int TotalParameters = 4;

        #endregion

        public Configuracion obtenerArchivo(string xmlpath)
        {
            SimpleLogger.Info("Intenando procesar " + xmlpath, true);
            doc = new XmlDocument();
            // With no resolver, external references in the document are not fetched during
            // loading.
            doc.XmlResolver = null;
            try
            {
                doc.Load(xmlpath);
                ParametrosOk = true;
                CountParameter = 0;
                XmlNodeList values = doc.GetElementsByTagName("setting");
                foreach (XmlNode item in values)
                {
                    getParameterFromSettingNode(item);
                }
                // This line overwrites ParametrosOk with the count test. The count is per value
                // read, not per distinct key, so a file with two server settings and no port still
                // reaches four and returns this with Puerto unset.
                return (ParametrosOk = CountParameter == TotalParameters) ? this : null;
            }
            catch (Exception ex)
            {
                SimpleLogger.Error(ex.Message);
                return null;
            }
        }

        public string CurrentParameter = string.Empty;

        public void getParameterFromSettingNode(XmlNode settingNode)
        {
            XmlAttributeCollection atributos = settingNode.Attributes;
            foreach (XmlAttribute atributo in atributos)
            {

                // Every attribute of the node is matched by its value, whatever the attribute's
                // name.
                switch (atributo.Value)
                {
                    case "server":
                        this.CurrentParameter = "Servidor";
                        this.Servidor = getValueToNode(settingNode);
                        break;
                    case "un":
                        this.CurrentParameter = "Usuario";
                        this.Usuario = getValueToNode(settingNode);
                        break;
                    case "up":
                        this.CurrentParameter = "Password";
                        this.Password = getValueToNode(settingNode);
                        break;
                    case "port":
                        this.CurrentParameter = "Puerto";
                        this.Puerto = getValueToNode(settingNode);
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
            if (nodeValue == null)
            {
                SimpleLogger.Error("El nodo value no existe para el parametro : " + this.CurrentParameter);
                this.ParametrosOk = false;
                return string.Empty;
            }
            this.CountParameter++;
            return nodeValue.InnerText;
        }
    }
}
