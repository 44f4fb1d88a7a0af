using System.Collections;
using UnityEngine;

namespace RTSF.Utils.Strange
{
    /// <summary>
    /// Runs coroutines for classes that are not MonoBehaviours.
    /// </summary>
    public interface IRoutineRunner
    {
        Coroutine StartCoroutine(IEnumerator method);
    }

    /// <summary>
    /// Runs them on an object of its own in the current scene, so they stop with the scene.
    /// </summary>
    public class RoutineRunner : IRoutineRunner
    {
        private RoutineRunnerBehaviour behaviour;

        [PostConstruct]
        public void PostConstruct()
        {
            behaviour = new GameObject("RoutineRunner").AddComponent<RoutineRunnerBehaviour>();
        }

        public Coroutine StartCoroutine(IEnumerator method)
        {
            return behaviour.StartCoroutine(method);
        }
    }

    public class RoutineRunnerBehaviour : MonoBehaviour { }
}
