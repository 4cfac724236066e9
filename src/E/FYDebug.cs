/*
 * Component that stores itself as the static Instance when Unity calls Awake. Instance stays null
 * until then, and a later instance replaces an earlier one.
 */
using UnityEngine;

namespace E
{
    public class FYDebug : MonoBehaviour
    {
        private static FYDebug _instance;

        public static FYDebug Instance
        {
            get
            {
                return _instance;
            }
        }

        private void Awake()
        {
            _instance = this;
        }

        public void Log(string log)
        {

        }
    }
}
