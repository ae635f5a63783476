/*
 * Writes game text logs through one StreamWriter, filtered by LogLevel, into a per-game directory
 * under the persistent data path. An OpStartGame message sets up a timestamped directory via
 * ConfigLogDir, which also prunes older game directories. CreateLog must then open a file there;
 * every Log method returns silently while the writer is null. SwitchToReplayDir reopens the same
 * file name under ReplayLog, and SwitchToGameLogDir closes the writer and points back at the game
 * directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Protobuf;
using UnityEngine;

public class SimpleLog : Singleton<SimpleLog>, IGameMessageReceiver
{
    private const int logMaxCount = 5;

    public string LogRootDir;
    private StreamWriter writer;
    string replayLogRootDir;
    public SimpleLog()
    {
        this.LogRootDir = Application.persistentDataPath + "/Log";
        replayLogRootDir = Application.persistentDataPath + "/ReplayLog";
        if (!Directory.Exists(LogRootDir))
            Directory.CreateDirectory(LogRootDir);
    }

    public LogLevel LogLevel;
    string currentGameLogDir;
    string currentLogFilePath;

    /// <summary>
    /// Sets where CreateLog writes, then prunes LogRootDir, not baseDir, deleting the
    /// oldest-created subdirectory until at most logMaxCount remain. With seven subdirectories the
    /// two oldest go, leaving five.
    /// </summary>
    public void ConfigLogDir(string baseDir)
    {
        if (this.LogLevel == LogLevel.None)
            return;
        this.currentGameLogDir = baseDir;
        if (!Directory.Exists(baseDir)) {
            Directory.CreateDirectory(baseDir);
        }
        List<String> oldRecordDirs = Directory.GetDirectories(LogRootDir).ToList();
        // 只保留上limit局的记录
        List<DirectoryInfo> oldDirInfos = oldRecordDirs.Select(s => new DirectoryInfo(s)).ToList();

        while (oldDirInfos.Count > logMaxCount) {
            var minTime = oldDirInfos.Min(d => d.CreationTime);
            var dInfo = oldDirInfos.Single(d => d.CreationTime == minTime);
            DeleteDirectory(dInfo.FullName);
            oldDirInfos.Remove(dInfo);
        }
    }

    /// <summary>
    /// Needs an open writer. ConfigLogDir reassigns currentGameLogDir, so CreateLog reopens the
    /// same file name in ReplayLog/&lt;game directory name&gt; and truncates it.
    /// </summary>
    public void SwitchToReplayDir() {
        if (Constants.LogLevel == LogLevel.None)
            return;
        // 切换到replay目录
        writer.Flush();
        writer.Close();
        var oldGameDir = new DirectoryInfo(currentGameLogDir);
        ConfigLogDir(Path.Combine(replayLogRootDir, oldGameDir.Name));
        var oldLogfile = Path.GetFileName(currentLogFilePath);
        CreateLog(oldLogfile);
    }

    /// <summary>
    /// The writer is left null, so log calls are dropped until CreateLog runs again.
    /// currentGameLogDir ends as LogRootDir joined with the game directory's name.
    /// </summary>
    public void SwitchToGameLogDir() {
        if (Constants.LogLevel == LogLevel.None)
            return;
        writer.Flush();
        writer.Close();
        writer = null;

        var oldGameDir = new DirectoryInfo(currentGameLogDir);
        ConfigLogDir(Path.Combine(LogRootDir, oldGameDir.Name));
        ConfigLogDir(currentGameLogDir);
    }
    /// <summary>
    /// Attributes are reset so read-only files can be deleted. Subdirectories are emptied first
    /// because Directory.Delete with recursive false fails on a non-empty directory.
    /// </summary>
    public void DeleteDirectory(string target_dir)
    {
        string[] files = Directory.GetFiles(target_dir);

        string[] dirs = Directory.GetDirectories(target_dir);

        foreach (string file in files) {
            File.SetAttributes(file, FileAttributes.Normal);

            File.Delete(file);

        }

        foreach (string dir in dirs) {

            DeleteDirectory(dir);

        }
        Directory.Delete(target_dir, false);
    }

    /// <summary>
    /// file is relative to currentGameLogDir. Any previous writer is closed, an existing file is
    /// overwritten, and AutoFlush pushes each line to disk at once.
    /// </summary>
    public void CreateLog(string file)
    {
        if (this.LogLevel == LogLevel.None)
            return;
        this.currentLogFilePath = file;
        if (writer != null) {
            writer.Close();
        }
        this.writer = new StreamWriter(Path.Combine(currentGameLogDir, file), false);
        writer.AutoFlush = true;
    }

    public void LogWarn(string text)
    {
        if (writer == null)
            return;
        // Written only when the configured LogLevel compares at or above Warning; the other log
        // methods differ only in threshold.
        if (this.LogLevel >= LogLevel.Warning) {
            writer.WriteLine(text);
        } 
    }

    public void LogFatal(string text)
    {
        if (writer == null)
            return;
        if (this.LogLevel >= LogLevel.Error) {
            writer.WriteLine(text);
        } 
    }

    public void LogInfo(string text)
    {
        if (writer == null)
            return;
        if (this.LogLevel >= LogLevel.Info) {
            writer.WriteLine(text);
        } 
    }
    public void LogDebug(string text)
    {
        if (writer == null)
            return;
        if (this.LogLevel >= LogLevel.Debug) {
            writer.WriteLine(text);
        } 
    }

    /// <summary>
    /// Writes the round buffer.
    /// </summary>
    public string WriteRoundBuffer()
    {
        if (this.LogLevel == LogLevel.None)
            return null;
        // For log file game.txt and BallPosIndex 3 this yields <dir>/gamerep3.bin.
        var file = currentGameLogDir + "/" + Path.GetFileNameWithoutExtension(currentLogFilePath) + "rep" + Singleton<Game>.Instance.BallPosIndex + ".bin";
        Singleton<FrameManager>.Instance.DumpBuffer(file);
        return file;
    }

    public void Close()
    {
        if (writer != null) {
            writer.Flush();
            writer.Close();
        }
    }

    public void ReciveMessage(IMessage message)
    {
        var code = message.OpCode();
        switch (code) {
            case OPCODE_GAME.OpStartGame:
                // hh gives a 12-hour clock, so 14:05:09 becomes 020509.
                Singleton<SimpleLog>.Instance.ConfigLogDir(Path.Combine(LogRootDir, DateTime.Now.ToString("yyyyMMdd-hhmmss")));
                break;
            default:
                break;
        }
    }
}
