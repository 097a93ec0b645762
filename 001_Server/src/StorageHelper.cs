/*
 * Writes files under CoreBase.PersistentDataPath in the background and reads them back. WriteFile
 * creates the folders, stores the text in a memory cache and queues the path. A single coroutine,
 * started by the first WriteFile call, writes queued files to disk one at a time. ReadFile answers
 * from the cache before going to disk, so it sees pending writes, while FileExists checks only the
 * disk. ClearCache wipes player preferences except EditorUserId, Unity's asset bundle cache and
 * the data folder.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StorageHelper
{
    private class FileData
    {
        public string Data;
        public bool Backup;
    }
    
    /// <summary>
    /// Set once the coroutine has started, so only one writer ever runs.
    /// </summary>
    private static bool _writeCoroutine;
    /// <summary>
    /// Keyed by full path. Entries stay after being written, so later reads keep coming from
    /// memory.
    /// </summary>
    private static readonly Dictionary<string, FileData> _memoryCache = new Dictionary<string, FileData>();
    /// <summary>
    /// Pending paths, each listed at most once; the coroutine takes from the end.
    /// </summary>
    private static readonly List<string> _filesToWrite = new List<string>();
    
    public static void WriteFile(string name, string data, bool backupFlag = false)
    {
        List<string> folders = new List<string>();
        folders.Add(CoreBase.PersistentDataPath);
        name = name.Replace('/', System.IO.Path.DirectorySeparatorChar).Replace('\\', System.IO.Path.DirectorySeparatorChar);
        // Example: "saves/a.json" gives the parts [data path, "saves", "a.json"].
        folders.AddRange(name.Split(System.IO.Path.DirectorySeparatorChar));

        if(!_writeCoroutine)
        {
            _writeCoroutine = true;
            CoreBase.Game.StartCoroutine(WriteFileCoroutine());
        }
        string path = string.Empty;
        // Builds the path part by part, creating each missing folder but not the last part, which
        // is the file itself.
        for(int i = 0, icount = folders.Count; i < icount; i++)
        {
            path = string.IsNullOrEmpty(path) ? folders[i] : System.IO.Path.Combine(path, folders[i]);
            if(i == icount - 1)
                break;
            if(!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);
        }
        
        var fileData = new FileData()
        {
            Data = data,
            Backup = backupFlag
        };
        // A second write to a path that is already queued only replaces its data; its place in the
        // queue is kept.
        _memoryCache[path] = fileData;
        if(!_filesToWrite.Contains(path))
            _filesToWrite.Add(path);
    }
    
    public static string ReadFile(string name)
    {
        name = name.Replace('/', System.IO.Path.DirectorySeparatorChar).Replace('\\', System.IO.Path.DirectorySeparatorChar);
        string path = System.IO.Path.Combine(CoreBase.PersistentDataPath, name);
        if(_memoryCache.ContainsKey(path))
            return _memoryCache[path].Data;
        try
        {
            if(!System.IO.File.Exists(path))
                return null;
            return System.IO.File.ReadAllText(path);
        }
        catch(System.Exception e)
        {
            CoreBase.LogError("StorageHelper.ReadFile: Failed to read file: '{0}', exception:\n{1}", path, e);
        }
        return null;
    }
    
    /// <summary>
    /// Checks only the disk, so it returns false for a file that was written but not yet saved by
    /// the coroutine.
    /// </summary>
    public static bool FileExists(string name)
    {
        name = name.Replace('/', System.IO.Path.DirectorySeparatorChar).Replace('\\', System.IO.Path.DirectorySeparatorChar);
        string path = System.IO.Path.Combine(CoreBase.PersistentDataPath, name);
        return System.IO.File.Exists(path);
    }
    
    public static void ClearCache()
    {
        // Read before DeleteAll and put back at the end, so this one key survives the wipe.
        var editorUserId = PlayerPrefs.GetString("EditorUserId");
        Caching.CleanCache();
        PlayerPrefs.DeleteAll();
        try
        {
            string[] files = System.IO.Directory.GetFiles(CoreBase.PersistentDataPath);
            foreach(string file in files)
                System.IO.File.Delete(file);

            string[] subdirs = System.IO.Directory.GetDirectories(CoreBase.PersistentDataPath);
            foreach(string subdir in subdirs)
                System.IO.Directory.Delete(subdir, true);
        }
        catch(System.Exception e)
        {
            Debug.LogWarning("ClearCache: exception:\n" + e + "\n");
        }
        // Kept in a separate try so the folder itself is still removed when deleting its contents
        // failed part way.
        try
        {
            System.IO.Directory.Delete(CoreBase.PersistentDataPath, true);
        }
        catch(System.Exception e)
        {
            Debug.LogWarning("ClearCache: exception:\n" + e + "\n");
        }
        
        PlayerPrefs.SetString("EditorUserId", editorUserId);
        PlayerPrefs.Save();
    }
    
    private static IEnumerator WriteFileCoroutine()
    {
        // Waits one frame before the loop begins.
        yield return null;
        while(true)
        {
            yield return new WaitForSeconds(0.2f);
            if(_filesToWrite.Count == 0)
                continue;
            // Takes the most recently queued path first, so files are written in reverse order of
            // when they were first queued.
            var path = _filesToWrite[_filesToWrite.Count - 1];
            if(!_memoryCache.ContainsKey(path))
                continue;
            var fileData = _memoryCache[path];
            try
            {
                if (System.IO.File.Exists(path))
                    System.IO.File.Delete(path);
            }
            catch(System.Exception e)
            {
                CoreBase.LogError("StorageHelper.WriteFile: Failed to delete file: '{0}', exception:\n{1}", path, e);
                // If the old file cannot be deleted, the path leaves the queue and is not retried.
                _filesToWrite.RemoveAt(_filesToWrite.Count - 1);
                continue;
            }
            var exception = false;
            try
            {
                var stream = System.IO.File.OpenWrite(path);
                var bytes = System.Text.Encoding.UTF8.GetBytes(fileData.Data);
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
                stream.Close();
                stream.Dispose();
            }
            catch(System.Exception e)
            {
                CoreBase.LogError("StorageHelper.WriteFile: Failed to write file: '{0}', exception:\n{1}", path, e);
                CoreBase.GCCollect();
                exception = true;
            }
            // On a write failure the path stays queued behind the other paths and is retried after
            // them; a failure waits 2 s and success waits 0.5 s before the next file.
            _filesToWrite.RemoveAt(_filesToWrite.Count - 1);
            if(exception)
                _filesToWrite.Insert(0, path);
            yield return new WaitForSeconds(exception ? 2f : 0.5f);
        }
    }
}
