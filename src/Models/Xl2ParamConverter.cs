/*
 * Turns the selected entries of an Xl2Param collection into either an XML REQUEST document or a
 * command-line string. ConvertToXml refills a shared ExpandoObject, used as a name-to-value
 * dictionary, and then turns each entry into a child element of REQUEST. For parameters that allow
 * XML, StringIsXml decides whether the value is embedded as markup or as escaped text.
 * ConvertToXlCommandLine formats each selected parameter according to its subtype or name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace TransactionBuilder.Models
{
    internal class Xl2ParamConverter {
        /// <summary>
        /// Created lazily and reused across calls, so ConvertToXml clears it before each fill.
        /// </summary>
        private dynamic _params;
        internal dynamic Params {
            get {
                if (_params == null) _params = new ExpandoObject();
                return _params;
            }
        }

        /// <summary>
        /// Two selected parameters with the same XL2Name make the dictionary Add throw, which
        /// surfaces as the wrapping InvalidOperationException.
        /// </summary>
        internal string ConvertToXml(ObservableCollection<Xl2Param> xlParamObjects) {
            try {
                ((IDictionary<string, object>) Params).Clear();
                foreach (var p in xlParamObjects) {
                    if (p.Selected) {
                        if (p.AllowsXML) {
                            XElement element = null;
                            // Only the wrapper's children are stored, so the output has no doubled
                            // tag: for XL2Name X and value "<A>1</A>", REQUEST gets
                            // <X><A>1</A></X>.
                            if (StringIsXml(p, ref element)) ((IDictionary<string, object>) Params).Add(p.XL2Name, element.Elements());
                            else ((IDictionary<string, object>) Params).Add(p.XL2Name, p.Value);
                        }
                        else {
                            ((IDictionary<string, object>) Params).Add(p.XL2Name, p.Value);
                        }
                    }
                }

                // EncodeName escapes characters that are not valid in XML names, which matters for
                // keys taken from XL2Name.
                var root = new XElement(XmlConvert.EncodeName("REQUEST"));
                var parameters = (IDictionary<string, object>) Params;
                var property = from prop in parameters
                               let value = new XElement(XmlConvert.EncodeName(prop.Key), prop.Value)
                               where value != null
                               select value;
                root.Add(property);

                // XElement.ToString returns indented XML with no declaration.
                return root.ToString();
            }

            catch (Exception e) {
                throw new InvalidOperationException("Exception in Conversion Method - ConvertToXml: " + e.Message, e);
            }
        }

        /// <summary>
        /// Each token ends with a space, so the result has a trailing space, and it is empty when
        /// nothing is selected.
        /// </summary>
        internal string ConvertToXlCommandLine(ObservableCollection<Xl2Param> xlParamObjects) {
            try {
                var cmdLine = new StringBuilder();
                foreach (var p in xlParamObjects) {
                    if (p.Selected) {
                        if (p is Xl2ParamTextboxLockable) {
                            // A locked textbox adds a second, unquoted switch taken from
                            // LockedParameterString after its quoted name:value pair.
                            cmdLine.Append("\"/" + p.XL2Name + ":" + p.Value + "\" ");

                            if ((p as Xl2ParamTextboxLockable).Locked) {
                                cmdLine.Append("/" + (p as Xl2ParamTextboxLockable).LockedParameterString + " ");
                            }
                        }
                        else if (p is Xl2ParamStandalone) {
                            cmdLine.Append("/" + p.XL2Name + " ");
                        }
                        else if (p.XL2Name == "TEXT" || p.XL2Name == "PPDXMLINPUT") {
                            // The value is wrapped in a tag of the same name, for example TEXT
                            // with value abc gives "/TEXT:<TEXT>abc</TEXT>" in quotes.
                            cmdLine.Append("\"/" + p.XL2Name + ":<" + p.XL2Name + ">" + p.Value + "</" + p.XL2Name + ">\" ");
                        }
                        else {
                            cmdLine.Append("\"/" + p.XL2Name + ":" + p.Value + "\" ");
                        }
                    }
                }

                return cmdLine.ToString();
            }

            catch (Exception e) {
                // Unlike ConvertToXml, a failure here returns this fixed text instead of throwing.
                return "Exception in Conversion Method - ConvertToXlCommandLine";
            }
        }

        /// <summary>
        /// Wrapping the value in a tag named after the parameter lets values with several top-level
        /// elements parse. On any failure, element stays null and the method returns false.
        /// </summary>
        private bool StringIsXml(Xl2Param param, ref XElement element) {
            if (string.IsNullOrWhiteSpace(param.Value)) return false;
            if (!param.Value.Trim().StartsWith("<")) return false;

            try {
                element = XElement.Parse("<" + param.XL2Name + ">" + param.Value + "</" + param.XL2Name + ">");
                return true;
            }
            catch (Exception e) {
                return false;
            }
        }
    }
}
