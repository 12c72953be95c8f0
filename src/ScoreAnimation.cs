using UnityEngine;

public class ScoreAnimation : MonoBehaviour {
}
