// Small working replacement for NGUI, written for this client; not the original library.
using System;

/// <summary>
/// A growable list whose item count is "size". Used as a stack (Add, Pop) and as geometry buffers.
/// </summary>
public class BetterList<T>
{
    private T[] _items = new T[0];
    private int _size;

    public int size
    {
        get { return _size; }
    }

    public T this[int index]
    {
        get
        {
            CheckIndex(index);
            return _items[index];
        }
        set
        {
            CheckIndex(index);
            _items[index] = value;
        }
    }

    public void Add(T item)
    {
        Prepare(_size + 1);
        _items[_size] = item;
        _size++;
    }

    public void AddRange(BetterList<T> other)
    {
        Prepare(_size + other._size);
        Array.Copy(other._items, 0, _items, _size, other._size);
        _size += other._size;
    }

    /// <summary>
    /// Removes and returns the last item, or the default value when the list is empty.
    /// </summary>
    public T Pop()
    {
        if (_size == 0)
        {
            return default(T);
        }
        _size--;
        T item = _items[_size];
        _items[_size] = default(T);
        return item;
    }

    public void Clear()
    {
        Array.Clear(_items, 0, _items.Length);
        _size = 0;
    }

    /// <summary>
    /// Makes room for at least the given number of items without changing size.
    /// </summary>
    public void Prepare(int capacity)
    {
        if (capacity <= _items.Length)
        {
            return;
        }
        T[] grown = new T[Math.Max(capacity, Math.Max(8, _items.Length * 2))];
        Array.Copy(_items, grown, _size);
        _items = grown;
    }

    private void CheckIndex(int index)
    {
        if (index < 0 || index >= _size)
        {
            throw new ArgumentOutOfRangeException("index");
        }
    }
}
