// Stand-in for the Vuforia AR SDK's runtime checks, tracker and datasets: a dataset is its .xml
// with the .dat beside it, and it loads when the .xml is well-formed XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using UnityEngine;

namespace Vuforia
{
    public class QCARUnity
    {
        public enum StorageType
        {
            STORAGE_ABSOLUTE
        }
    }

    public class QCARRuntimeUtilities
    {
        public static bool IsPlayMode()
        {
            return Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor;
        }

        public static bool IsQCAREnabled()
        {
            return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || IsPlayMode();
        }
    }

    public class TrackerManager
    {
        private readonly ObjectTracker objectTracker = new ObjectTracker();

        public static TrackerManager Instance { get; } = new TrackerManager();

        public T GetTracker<T>() where T : class
        {
            return objectTracker as T;
        }
    }

    public class ObjectTracker
    {
        private readonly List<DataSet> active = new List<DataSet>();

        public DataSet CreateDataSet()
        {
            return new DataSet();
        }

        public void ActivateDataSet(DataSet dataSet)
        {
            active.Add(dataSet);
        }

        public IEnumerable<DataSet> GetActiveDataSets()
        {
            return active;
        }
    }

    public class DataSet
    {
        public string Path { get; private set; }

        public static bool Exists(string path, QCARUnity.StorageType storageType)
        {
            return File.Exists(path) && File.Exists(System.IO.Path.ChangeExtension(path, ".dat"));
        }

        /// <summary>
        /// Unlike the SDK, storageType is ignored and the .dat file is never read, so an empty .dat
        /// still loads.
        /// </summary>
        public bool Load(string path, QCARUnity.StorageType storageType)
        {
            try
            {
                XDocument.Load(path);
            }
            catch (Exception)
            {
                return false;
            }
            Path = path;
            return true;
        }
    }
}
