using UnityEngine;

namespace framework.Utils
{
    /// <summary>
    /// One object of each type in a scene; Instance answers the one in the scene now loaded.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        /// <summary>
        /// Null when the loaded scene has none; nothing is created.
        /// </summary>
        public static T Instance()
        {
            return FindObjectOfType<T>();
        }
    }
}
