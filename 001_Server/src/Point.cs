/*
 * Holds a mutable integer 3D coordinate with value equality. The hash is computed lazily and
 * cached until a coordinate setter marks it stale, and Equals uses it as a quick reject before
 * comparing fields. The distance methods use only X and Y.
 */
using Braredex.Vikings.Server.API;
using UnityEngine;

public class Point
{
    /// <summary>
    /// Holds the result of CalcHash, valid only while _recalcHash is false.
    /// </summary>
    protected int _hash;
    private bool _recalcHash;
    protected int _x;
    private int _y;
    private int _z;

    public Point()
    {
        _recalcHash = true;
    }

    public Point(int x, int y = 0, int z = 0)
    {
        this._x = x;
        this._y = y;
        this._z = z;
        _recalcHash = true;
    }

    public Point(Point p)
    {
        this._x = p._x;
        this._y = p._y;
        this._z = p._z;
        _recalcHash = true;
    }

    public override int GetHashCode()
    {
        if (_recalcHash)
        {
            _recalcHash = false;
            _hash = CalcHash();
        }
        return _hash;
    }

    private int CalcHash()
    {
        // Packs the coordinates with 10-bit shifts, e.g. X=1, Y=2, Z=3 gives 1<<10 ^ 2 = 1026,
        // then 1026<<10 ^ 3 = 1050627. High bits overflow away and values above 1023 overlap, so
        // distinct points can share a hash; Equals settles that by comparing fields.
        int num = X;
        num = num << 10 ^ Y;
        num = num << 10 ^ Z;
        return num;
    }

    /// <summary>
    /// Indices 0, 1 and 2 map to X, Y and Z; any other index reads 0, and writes to it are ignored.
    /// Writes go through the properties, so the hash is marked stale.
    /// </summary>
    public int this[int index]
    {
        get
        {
            if (index == 0)
            {
                return X;
            }
            if (index == 1)
            {
                return Y;
            }
            if (index == 2)
            {
                return Z;
            }
            return 0;
        }

        set
        {
            if (index == 0)
            {
                X = value;
            }
            else if (index == 1)
            {
                Y = value;
            }
            else if (index == 2)
            {
                Z = value;
            }
        }
    }

    public int X
    {
        get
        {
            return _x;
        }

        // Every setter marks the hash stale, so a Point changed while it is a key in a hashed
        // collection no longer matches the slot it was stored under.
        set
        {
            _x = value;
            _recalcHash = true;
        }
    }

    public int Y
    {
        get
        {
            return _y;
        }

        set
        {
            _y = value;
            _recalcHash = true;
        }
    }

    public int Z
    {
        get
        {
            return _z;
        }

        set
        {
            _z = value;
            _recalcHash = true;
        }
    }

    public override bool Equals(object obj)
    {
        Point p = obj as Point;
        // Differing hashes prove the points unequal, while equal hashes still need the field
        // check.
        if (p == null || GetHashCode() != p.GetHashCode())
        {
            return false;
        }
        return _x == p._x && _y == p._y && _z == p._z;
    }

    public override string ToString()
    {
        return string.Format("Point: x={0}, y={1}, z={2}", X, Y, Z);
    }

    public float DistanceTo(Point p)
    {
        return Mathf.Sqrt(SqrDistanceTo(p));
    }

    public float SqrDistanceTo(Point p)
    {
        // Z is ignored: from (0,0,5) to (3,4,0) this gives 9 + 16 = 25, and DistanceTo returns 5.
        return Mathf.Pow(X - p.X, 2) + Mathf.Pow(Y - p.Y, 2);
    }

    public Vector2 Vector2()
    {
        return new Vector2(_x, _y);
    }

    public Vector3 Vector3()
    {
        return new Vector3(_x, _y, _z);
    }

    /// <summary>
    /// Compares fields directly without the hash. Two nulls are equal and one null is not, whereas
    /// Equals returns false for any null argument.
    /// </summary>
    public static bool operator ==(Point p1, Point p2)
    {
        bool p1null = object.ReferenceEquals(p1, null);
        bool p2null = object.ReferenceEquals(p2, null);
        if (p1null && p2null)
        {
            return true;
        }
        if (p1null || p2null)
        {
            return false;
        }
        if (p1.X != p2.X)
        {
            return false;
        }
        if (p1.Y != p2.Y)
        {
            return false;
        }
        return p1.Z == p2.Z;
    }

    public static bool operator !=(Point p1, Point p2)
    {
        return !(p1 == p2);
    }
}
