using UnityEngine;

public class CoinsRollingAnimation : MonoBehaviour {
}
