// Stands in for the Unity player's own part, which no script calls: the host (example/ and the
// tests) uses it to make prefabs and to run frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// A prefab is an asset: kept out of the scene, so Find does not see it and AddComponent
        /// calls no Awake. Instantiate puts its clones in the scene.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            GameObject.scene.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// One frame: Start on each behaviour that has not had it yet, then Update on every active
        /// one.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    GameObject.Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
            {
                GameObject.Call(behaviour, "Update");
            }
        }

        private static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in GameObject.scene.FindAll(o => o.activeSelf))
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour)
                    {
                        behaviours.Add((MonoBehaviour)component);
                    }
                }
            }
            return behaviours;
        }
    }
}
