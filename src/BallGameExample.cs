using System.Collections;
using UnityEngine;

namespace Syvatro.ProMaze
{
    /// <summary>
    /// The attribute guarantees the GetComponent call in Start finds a generator on this object.
    /// </summary>
    [RequireComponent(typeof(RuntimeMazeGenerator))]
    public class BallGameExample : MonoBehaviour
    {
        [SerializeField]
        private Animator winText;
        private RuntimeMazeGenerator mazeGenerator;
        void Start()
        {
            mazeGenerator = GetComponent<RuntimeMazeGenerator>();
            mazeGenerator.Generate();
        }
        /// <summary>
        /// Called by Exit when the player touches it. The "YouWin" state must exist in winText's
        /// Animator controller.
        /// </summary>
        public void NextLevel()
        {
            winText.Play("YouWin");
            StartCoroutine(NextLevelAsync());
        }
        IEnumerator NextLevelAsync()
        {
            // The two-second wait lets the win animation show before the maze is swapped out.
            yield return new WaitForSeconds(2);
            // The old maze is removed before the new one is built in the same frame, because
            // Generate reuses the same named container.
            mazeGenerator.Destroy();
            mazeGenerator.Generate();
        }

    }
}
