/*
 * Turns a raw task argument array into plain values by dropping the first element and passing each
 * remaining one through GetArgumentValueStatic, then stripping surrounding double quotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Admin;

namespace UniLockAdmin.AdminTasks
{
    public class TaskArguments
    {
        public static string[] GetParsedArgumentList(string[] TaskArguments)
        {
            List<string> arrByTask = TaskArguments.ToList();
            // An empty input array makes RemoveAt throw.
            arrByTask.RemoveAt(0);
            for (int i = 0; i < arrByTask.Count; i++)
            {
                arrByTask[i] = ULElevatedProcessInstallerStartInfo.GetArgumentValueStatic(arrByTask[i]);
                arrByTask[i] = arrByTask[i].Trim('\"');
            }
            return arrByTask.ToArray();
        }
    }
}
