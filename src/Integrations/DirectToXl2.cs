/*
 * Runs a transaction by loading a .NET assembly from Location through reflection and calling
 * Execute on its XLEmv class. Process keeps the input and worker, then Execute checks that the
 * file exists, loads the assembly, creates one instance of each exported non-abstract class keyed
 * by simple type name, and invokes XLEmv.Execute with the input and an empty output slot. Whatever
 * the call leaves in that second argument becomes the result. A missing file, a missing class or
 * any exception yields a message string instead. The assembly and the class map stay in fields
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace TransactionBuilder.Integrations {
    internal class DirectToXl2 : IDirectIntegration {

        /// <summary>
        /// Pairs a loaded type with the one instance created for it, so InvokeMember can call
        /// instance methods on that object.
        /// </summary>
        class DllClass {
            public Type DllClassType;
            public object DllClassObj;
        }

        private string _inputText = "";
        private string _outputText = "";
        private string _location;
        private Assembly _xpressLink2Dll;
        private Dictionary<string, DllClass> _xpressLink2Dllclasses;
        private BackgroundWorker _worker;

        public string Location {
            get {
                return _location;
            }
            set {
                _location = value;
            }
        }

        public string Process(string input, BackgroundWorker worker) {
            _inputText = input;
            _worker = worker;
            _worker.ReportProgress(0, "Executing Xl2 Assembly...");
            Execute();
            return _outputText;
        }

        public string GetLastTransactionID() {
            return "Not Implemented Yet";
        }

        public string GetLastApprovedAmount() {
            return "0.00";
        }

        private void LoadXPressLink2Dll() {
            if (_xpressLink2Dll == null || _xpressLink2Dll.FullName != _location) {
                _worker.ReportProgress(0, "Loading Xl2 Assembly...");

                // Each exported class gets an instance from its public parameterless constructor;
                // a class without one makes Activator.CreateInstance throw, and Execute catches
                // that.
                _xpressLink2Dll = Assembly.LoadFrom(_location);
                _xpressLink2Dllclasses = new Dictionary<string, DllClass>();
                // Use reflection to get a list of the classes in the Dll.
                foreach (Type type in _xpressLink2Dll.GetExportedTypes()) {
                    if (type.IsClass) {
                        // Static classes also carry the Abstract attribute flag, so they are
                        // skipped along with abstract ones.
                        if (!type.Attributes.ToString().Contains("Abstract")) {
                            var dllClass = new DllClass {
                                DllClassObj = Activator.CreateInstance(type),
                                DllClassType = type
                            };
                            // Dictionary.Add throws on a duplicate key, so two exported classes
                            // with the same simple name in different namespaces stop the load.
                            _xpressLink2Dllclasses.Add(type.Name, dllClass);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Relies on _worker being set, which Process does before calling this.
        /// </summary>
        private void Execute() {
            try {
                // CHECK ASSEMBLY
                if (File.Exists(Location)) {

                    LoadXPressLink2Dll();
                  
                    // args[1] starts empty; InvokeMember copies by-ref results back into this
                    // array, which is how the output is read afterwards.
                    object[] args = { _inputText, string.Empty };
                    _worker.ReportProgress(0, "Executing Transaction...");
                    InvokeMethod("XLEmv", "Execute", args);
                    _worker.ReportProgress(0, "Finalizing...");
                } else {
                    _outputText = "The XPressLink2 Assembly was not found:  " + _location;
                }
            } catch (Exception e) {
                _outputText = "Exception in Execute Button handler:  " + e.Message;
            }
        }

        /// <summary>
        /// Looks the class up by simple name in the map that LoadXPressLink2Dll built; an unknown
        /// name gives a message rather than an exception.
        /// </summary>
        private void InvokeMethod(string className, string methodName, object[] args) {
            DllClass theDllClass;
            if (_xpressLink2Dllclasses.TryGetValue(className, out theDllClass)) {
                theDllClass.DllClassType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, theDllClass.DllClassObj, args);
                // Reads the output from args[1]. A null there throws, which is caught in Execute.
                _outputText = args[1].ToString();
            } else {
                _outputText = "XL2 Class not found:  " + className;
            }
        }
    }
}
