/*
 * Implements the composite export node, which keeps an ordered child list and passes writing down
 * through it. Write asks the writer for a folder handle, writes each child into that handle in
 * insertion order and stops at the first failure. It then tells the writer the folder is complete.
 * Add relays each child's ActionInfo through this folder's own event. GetNodeList lets subclasses
 * turn flat key/value arguments into the pair list that property children take.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat

{
    public class DriverSpecificFormatFolder : DriverSpecificFormat, IEnumerable<IDriverSpecificFormat>
    {
        /// <summary>
        /// Default key used by subclasses for a property's single value.
        /// </summary>
        protected const string NODE_LIST_VALUE = "Value";
        private List<IDriverSpecificFormat> m_DataList;

        public DriverSpecificFormatFolder(string name, DriverSpecificFormatType formatType,
            List<KeyValuePair<string, string>> values = null)
            : base(name, formatType)
        {
            Values = values;
            // Init creates the child list, so it has to run before any Add; subclasses call Add
            // from their own constructors after this base constructor finishes.
            Init();
        }

        public override int CountTasks
        {
            get
            {
                // A Task folder counts as one task whatever it holds. Any other folder sums its
                // children: a PropertyFolder holding two Task folders reports 2.
                if (EqualsTask)
                {
                    return 1;
                }
                var a = 0;
                foreach (var d in m_DataList)
                {
                    a += d.CountTasks;
                }
                return a;
            }
        }

        public override int CountItems => m_DataList.Count;

        public override WriteReturnCodesEnum Write(IOutputWriter writer, object parentFolder, out int writtenTasks)
        {
            // The folder is created before any child is written, because each child receives this
            // handle as its parent.
            object myFolder = writer.CreateFolder(this, parentFolder);
            var writeResult = WriteReturnCodesEnum.WRITE_SUCCESS;
            writtenTasks = 0;
            foreach (var data in m_DataList)
            {
                writeResult = data.Write(writer, myFolder, out var dataWrittenTasks);
                // The first failing child ends the loop, and the remaining children are not
                // written. ItemsWrittenToFolder below still runs, and the failing code is what
                // gets returned.
                if (!WriteReturnCodes.WriteSuccess(writeResult))
                {
                    break;
                }

                // A Task folder reports 1 once any child succeeds. It reports 0 when it has no
                // children or its first child fails.
                if (EqualsTask)
                {
                    writtenTasks = 1;
                }
                else
                {
                    writtenTasks += dataWrittenTasks;
                }
            }

            writer.ItemsWrittenToFolder(this, myFolder, parentFolder);
            return writeResult;
        }

        public void Add(IDriverSpecificFormat data)
        {
            // Subscribing here forwards the child's messages through this folder's event, chaining
            // all the way to the root.
            data.ActionInfo += OnActionInfo;
            m_DataList.Add(data);
        }

        public IDriverSpecificFormat Get(string description)
        {
            // First throws InvalidOperationException when no child has that name. With duplicate
            // names, the earliest one added is returned.
            return m_DataList.Where(data => data.Name == description).First();
        }

        public IEnumerator GetEnumerator()
        {
            return m_DataList.GetEnumerator();
        }

        protected List<KeyValuePair<string, string>> GetNodeList(params string[] paramList)
        {
            // Arguments alternate key, value. ("Value","12") gives one pair; ("A","1","B","2")
            // gives two pairs in that order; an odd count throws.
            if (paramList.Length % 2 != 0)
            {
                throw new ArgumentOutOfRangeException(
                    "Antallet af parametre i ParamList skal være deleligt med 2 (Key,Value)");
            }

            var list = new List<KeyValuePair<string, string>>();

            for (var i = 0; i < paramList.Length; i += 2)
            {
                list.Add(new KeyValuePair<string, string>(paramList[i], paramList[i + 1]));
            }

            return list;
        }

        IEnumerator<IDriverSpecificFormat> IEnumerable<IDriverSpecificFormat>.GetEnumerator()
        {
            return m_DataList.GetEnumerator();
        }

        private void Init()
        {
            m_DataList = new List<IDriverSpecificFormat>();
        }
    }
}
