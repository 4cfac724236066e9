/*
 * Abstract base for data containers that must implement Clear to release held data.
 */
using UnityEngine;

namespace E
{ 
    public abstract class DataBase
    {
        public abstract void Clear();
    }
}
