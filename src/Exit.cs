/*
 * When a collider tagged Player hits this object, it calls NextLevel on the scene's
 * BallGameExample, which is looked up once at Start.
 */
using UnityEngine;

namespace Syvatro.ProMaze
{
    public class Exit : MonoBehaviour
    {
        private BallGameExample game;

        private void Start()
        {
            game = FindObjectOfType<BallGameExample>();
        }

        private void OnCollisionEnter(Collision collision)
        {
            if (collision.collider.CompareTag("Player"))
            {
                game.NextLevel();
            }
        }
    }
}
