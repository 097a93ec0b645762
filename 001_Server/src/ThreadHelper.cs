using System;
using System.Collections;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs long work (dictionary and language parsing, the ping loop while paused) on a worker
/// thread, so the frame loop does not stop while it runs.
/// </summary>
public static class ThreadHelper
{
    /// <summary>
    /// Starts job on a new background thread and returns at once. The returned object's IsDone
    /// turns true when the job ends, also when it throws; the exception is logged and kept in
    /// Error. A job must not touch engine objects.
    /// </summary>
    public static ThreadObject CreateJob(Action job)
    {
        ThreadObject threadObject = new ThreadObject();
        if (job == null)
        {
            threadObject.Finish(null);
            return threadObject;
        }

        Thread thread = new Thread(() =>
        {
            Exception error = null;
            try
            {
                job();
            }
            catch (Exception e)
            {
                error = e;
                CoreBase.LogError("Job failed: {0}", e);
            }
            threadObject.Finish(error);
        });
        thread.IsBackground = true;
        thread.Name = "ThreadHelper job";
        thread.Start();
        return threadObject;
    }

    /// <summary>
    /// Runs job on a worker thread, then calls whenDone on the main thread in the first frame
    /// after the job has ended. whenDone is called even when the job threw (the error is logged).
    /// </summary>
    public static void WaitJob(Action job, Action whenDone)
    {
        ThreadObject threadObject = CreateJob(job);
        Helper.Runner.StartCoroutine(WaitJobCoroutine(threadObject, whenDone));
    }

    private static IEnumerator WaitJobCoroutine(ThreadObject threadObject, Action whenDone)
    {
        while (!threadObject.IsDone)
        {
            yield return null;
        }
        if (whenDone != null)
        {
            whenDone();
        }
    }
}

/// <summary>
/// A job started by ThreadHelper.CreateJob. IsDone may be polled from the main thread, for
/// example in a coroutine with <c>while (!thread.IsDone) yield return null;</c>.
/// </summary>
public class ThreadObject
{
    private volatile bool _isDone;
    private Exception _error;

    /// <summary>
    /// True once the job has returned or thrown.
    /// </summary>
    public bool IsDone
    {
        get { return _isDone; }
    }

    /// <summary>
    /// The exception the job threw, or null. Read it only after IsDone.
    /// </summary>
    public Exception Error
    {
        get { return _error; }
    }

    internal void Finish(Exception error)
    {
        _error = error;
        _isDone = true;
    }
}
