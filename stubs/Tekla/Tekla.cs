// Stand-in for Tekla Structures and its Open API, which no registry serves here: an open model held
// in memory, with only the members that QC_RebarMark calls. Whether a model is open, its objects, its
// selection and each bar's properties are plain public state, filled as the host would fill them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Model
{
    public class Model
    {
        /// <summary>
        /// The real Model has no such flag: GetConnectionStatus asks the running Tekla Structures
        /// whether a model is open, while here it and CommitChanges only echo this value.
        /// </summary>
        public static bool IsOpen { get; set; }
        public static List<ModelObject> Objects { get; } = new List<ModelObject>();
        public static List<ModelObject> Selected { get; } = new List<ModelObject>();

        public bool GetConnectionStatus() => IsOpen;
        public bool CommitChanges() => IsOpen;
        public ModelObjectSelector GetModelObjectSelector() => new ModelObjectSelector();
    }

    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetAllObjects() => new ModelObjectEnumerator(Model.Objects);
    }

    public class ModelObjectEnumerator
    {
        private readonly IEnumerator<ModelObject> objects;
        internal ModelObjectEnumerator(IEnumerable<ModelObject> source) { objects = new List<ModelObject>(source).GetEnumerator(); }

        public ModelObject Current => objects.Current;
        public bool MoveNext() => objects.MoveNext();
    }

    public class ModelObject { }

    public class Reinforcement : ModelObject
    {
        public Dictionary<string, object> ReportProperties { get; } = new Dictionary<string, object>();
        public Dictionary<string, object> UserProperties { get; } = new Dictionary<string, object>();

        public bool GetAllReportProperties(ArrayList stringNames, ArrayList doubleNames, ArrayList integerNames, ref Hashtable values)
        {
            Put(stringNames, typeof(string), values);
            Put(doubleNames, typeof(double), values);
            Put(integerNames, typeof(int), values);
            return true;
        }

        private void Put(ArrayList names, Type type, Hashtable values)
        {
            foreach (string name in names)
            {
                if (UserProperties.TryGetValue(name, out object value) || ReportProperties.TryGetValue(name, out value))
                    values[name] = Convert.ChangeType(value, type);
            }
        }

        public bool GetIntegerUserProperties(ref Hashtable values)
        {
            foreach (KeyValuePair<string, object> property in UserProperties)
            {
                if (property.Value is int)
                    values[property.Key] = property.Value;
            }
            return true;
        }

        /// <summary>
        /// Both overloads only store the value in memory and always return true, whereas the real
        /// call writes the attribute to the model object and can return false.
        /// </summary>
        public bool SetUserProperty(string name, string value) { UserProperties[name] = value; return true; }
        public bool SetUserProperty(string name, double value) { UserProperties[name] = value; return true; }
    }
}

namespace Tekla.Structures.Model.UI
{
    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetSelectedObjects() => new ModelObjectEnumerator(Model.Selected);
    }
}

namespace Tekla.Structures.Drawing
{
    public class Drawing { }
}
