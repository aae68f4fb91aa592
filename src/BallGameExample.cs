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
        private bool loadingNextLevel;
        void Start()
        {
            mazeGenerator = GetComponent<RuntimeMazeGenerator>();
            mazeGenerator.Generate();
        }
        /// <summary>
        /// Called by Exit when the player touches it. The "YouWin" state must exist in winText's
        /// Animator controller. Touches while the next level is pending are ignored.
        /// </summary>
        public void NextLevel()
        {
            if (loadingNextLevel)
                return;
            loadingNextLevel = true;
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
            loadingNextLevel = false;
        }

    }
}
