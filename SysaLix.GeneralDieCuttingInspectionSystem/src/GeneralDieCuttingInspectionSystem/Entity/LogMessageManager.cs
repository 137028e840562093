/*
 * Parses text log files into one ordered list of LogMessage records, held by a single shared
 * instance. LoadFiles sorts the files by creation time and hands each to LoadFile. LoadFile starts
 * a new message at every line that begins with '[' and appends other non-blank lines to the
 * previous message. The number counter and the last message carry across files, so one load forms
 * one continuous sequence.
 */
using SysaLix.GeneralDieCuttingInspectionSystem.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Entity
{
    public class LogMessageManager
    {
        public List<LogMessage> LogMessages { get; } = new List<LogMessage>();
        private LogMessage lastLogMessage;

        public static LogMessageManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Replaces any messages loaded before, and numbering restarts at 1 on each load.
        /// </summary>
        public void LoadFiles(string[] files)
        {
            int no = 1;
            LogMessages.Clear();
            lastLogMessage = null;

            // 以创建时间排序
            var sortedFiles = new SortedDictionary<DateTime, string>();
            foreach (string f in files)
            {
                FileInfo fi = new FileInfo(f);
                // Creation times must be distinct, because SortedDictionary.Add throws
                // ArgumentException on a duplicate key.
                sortedFiles.Add(fi.CreationTime, f);
            }

            foreach (var kv in sortedFiles)
            {
                // The counter is passed by ref, so if the first file yields messages 1 to 3, the
                // next file starts at 4.
                LogMessages.AddRange(LoadFile(kv.Value, ref no));
            }
        }

        /// <summary>
        /// 加载日志文件
        /// </summary>
        /// <param name="filePath">日志文件路径</param>
        /// <param name="startNo">消息起始编号</param>
        /// <returns></returns>
        private List<LogMessage> LoadFile(string filePath, ref int startNo)
        {
            var list = new List<LogMessage>();
            if (!File.Exists(filePath)) return list;

            var logInfos = new List<string>();
            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing.
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (var sr = new StreamReader(fs, Encoding.Default))
                {
                    while (!sr.EndOfStream)
                    {
                        logInfos.Add(sr.ReadLine());
                    }
                }
            }

            foreach (var logInfo in logInfos)
            {
                if (string.IsNullOrWhiteSpace(logInfo)) continue;
                if (logInfo.StartsWith("["))
                {
                    lastLogMessage = ParseMessage(logInfo, ref startNo);
                    list.Add(lastLogMessage);
                }
                else
                {
                    // Continuation lines that come before any header are dropped. At the start of
                    // a later file they join the previous file's last message.
                    if (lastLogMessage != null)
                    {
                        lastLogMessage.Content += "\n" + logInfo;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 解析日志内容，获取日志消息记录
        /// </summary>
        /// <param name="logInfo"></param>
        /// <param name="no"></param>
        /// <returns></returns>
        private LogMessage ParseMessage(string logInfo, ref int no)
        {
            LogMessage logMessage = new LogMessage();
            if (!string.IsNullOrWhiteSpace(logInfo))
            {
                // A line without "]:" is parsed as a header only; it takes no number and its
                // Content keeps its default.
                int p = logInfo.IndexOf("]:");
                if (p < 0)
                {
                    ParseLogInfo(logInfo, logMessage);
                }
                else
                {
                    // Keeps the header up to its closing ']' and takes Content from after the
                    // colon.
                    var info = logInfo.Substring(0, p + 1);
                    ParseLogInfo(info, logMessage);
                    logMessage.No = no++;
                    logMessage.Content = logInfo.Substring(p + 2).Trim();
                }

            }
            return logMessage;
        }

        /// <summary>
        /// 解析日志信息（仅解析信息，不解析消息）
        /// </summary>
        /// <param name="logInfo"></param>
        /// <param name="logMessage"></param>
        private void ParseLogInfo(string logInfo, LogMessage logMessage)
        {
            // Splitting "[L][T][X:7][F.M:12]" on '[' gives an empty first part, which is skipped,
            // then "L]", "T]", "X:7]" and "F.M:12]". Each part loses its trailing ']' and its
            // index picks the field.
            var strParts = logInfo.Split(new[] { '[' });
            for (int i = 0; i < strParts.Length; i++)
            {
                string part = strParts[i].Trim();
                if (part.Length == 0) continue;
                if (part.EndsWith("]"))
                {
                    part = part.Substring(0, part.Length - 1);
                }
                SetLogInfo(i, part, logMessage);
            }
        }

        private void SetLogInfo(int i, string part, LogMessage logMessage)
        {
            if (i == 1)
            {
                logMessage.LogLevel = part;
            }
            if (i == 2)
            {
                part = part.TrimEnd(']');
                // The time must match this exact format, or ParseExact throws FormatException and
                // the exception leaves LoadFiles.
                logMessage.LogTime = DateTime.ParseExact(part, "yyyy-MM-dd HH:mm:ss.fff", null);
            }
            if (i == 3)
            {
                // Keeps the text after the first colon, so "X:7" gives "7". With no colon, or a
                // colon in first place, ThreadId stays unset.
                int colonIndex = part.IndexOf(":");
                if (colonIndex > 0)
                {
                    logMessage.ThreadId = part.Substring(colonIndex + 1).Trim();
                }
            }
            if (i == 4)
            {
                // "F.M:12" gives SourceFile "F", Method "M" and FileLine "12". Missing parts leave
                // those fields unset.
                var maStrs = part.Split(new[] { '.' });
                logMessage.SourceFile = maStrs[0];
                if (maStrs.Length > 1)
                {
                    var strs = maStrs[1].Split(new[] { ':' });
                    logMessage.Method = strs[0];
                    if (strs.Length > 1)
                    {
                        logMessage.FileLine = strs[1];
                    }
                }
            }
        }

        /// <summary>
        /// Created once and returned by Instance, so every caller shares the same message list.
        /// </summary>
        private static LogMessageManager _instance = new LogMessageManager();
    }


}
