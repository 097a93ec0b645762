using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Custom pool-helper class that moves pushed objects into the pool in a deferred coroutine.
/// </summary>
public class PoolHelper<T> where T : class
{
    /// <summary>
    /// Collection of instances of class <see cref="T"/>.
    /// </summary>
    private Queue<T> _mainPool = new Queue<T>();

    /// <summary>
    /// Collection of instances of class <see cref="T"/> that are waiting to be places into main pool.
    /// </summary>
    private Queue<T> _tempPool = new Queue<T>();

    /// <summary>
    /// Method, that is called for new pushed object.
    /// </summary>
    private Action<T> _onPush;

    /// <summary>
    /// Method, that is called for previously used object.
    /// </summary>
    private Action<T> _onPop;

    /// <summary>
    /// Method, that is called to create new instance of class <see cref="T"/>.
    /// </summary>
    private Func<T> _onCreate;

    /// <summary>
    /// Method, that is called to destroy an instance of class <see cref="T"/>.
    /// </summary>
    private Action<T> _onDestroy;

    /// <summary>
    /// Maximal size of all pools.
    /// </summary>
    private int _poolSize;

    /// <summary>
    /// Worker coroutine.
    /// </summary>
    private Coroutine _workerCoroutine;

    /// <summary>
    /// Contructor for pool manager class.
    /// </summary>
    public PoolHelper(Action<T> onPush, Action<T> onPop, Func<T> onCreate, Action<T> onDestroy, int size)
    {
        _onPush = onPush;
        _onPop = onPop;
        _onCreate = onCreate;
        _onDestroy = onDestroy;
        _poolSize = size;
    }

    /// <summary>
    /// Method, that puts new instance into temp-pool.
    /// </summary>
    public void PushAndNull(ref T obj)
    {
        if (obj != null)
            Push(obj);
        obj = null;
    }

    /// <summary>
    /// Method, that puts new instance into temp-pool.
    /// </summary>
    public void Push(T obj)
    {
        // The object waits in the temp queue until the worker moves it a frame later.
        _tempPool.Enqueue(obj);
        // Without a Core instance no worker runs, and pushed objects stay in the temp queue until
        // popped or cleared.
        if (_workerCoroutine == null && Core.Instance != null)
            _workerCoroutine = Core.Instance.StartCoroutine(Worker());
    }

    /// <summary>
    /// Method, that returns first object from main pool.
    /// </summary>
    public T Pop()
    {
        // Temp objects are returned first and skip onPop, because onPush has not yet run on them.
        if (_tempPool.Count > 0)
            return _tempPool.Dequeue();
        if (_mainPool.Count > 0)
        {
            T t = _mainPool.Dequeue();
            if (_onPop != null)
                _onPop(t);
            return t;
        }
        // Returns null when the queues are empty and no create callback was given.
        return _onCreate != null ? _onCreate() : null;
    }

    /// <summary>
    /// Destroy all temp- and main-pool.
    /// </summary>
    public void Clear()
    {
        // Without a destroy callback both queues are just emptied and the loops below find
        // nothing.
        if (_onDestroy == null)
        {
            _tempPool.Clear();
            _mainPool.Clear();
        }
        while (_tempPool.Count > 0)
        {
            T t = _tempPool.Dequeue();
            if (_onDestroy != null)
                _onDestroy(t);
        }
        while (_mainPool.Count > 0)
        {
            T t = _mainPool.Dequeue();
            if (_onDestroy != null)
                _onDestroy(t);
        }
    }

    /// <summary>
    /// Place few new objects in main pool.
    /// </summary>
    public void Prepare(int count)
    {
        if (_onCreate == null)
            return;
        // Creation stops at poolSize, but this count does not include objects already in the main
        // pool.
        for (int index = 0; index < count && index < _poolSize; ++index)
        {
            T t = _onCreate();
            if (_onPush != null)
                _onPush(t);
            _mainPool.Enqueue(t);
        }
    }

    /// <summary>
    /// Coroutine, that moves objects from temp-pool into main pool on the next frame.
    /// </summary>
    public IEnumerator Worker()
    {
        // Waiting one frame keeps objects pushed this frame out of the main pool until the next
        // one.
        yield return null;
        while (_tempPool.Count > 0)
        {
            // Once the main pool holds poolSize objects, the rest are destroyed, so with size 10
            // and 12 pushed, 2 go to onDestroy.
            if (_mainPool.Count < _poolSize)
            {
                T t = _tempPool.Dequeue();
                if (_onPush != null)
                    _onPush(t);
                _mainPool.Enqueue(t);
            }
            else
            {
                T t = _tempPool.Dequeue();
                if (_onDestroy != null)
                    _onDestroy(t);
            }
        }
        // Cleared last so the next Push starts a new worker.
        _workerCoroutine = null;
    }
}
