using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds objs, the array ButtonClick2 reads from the Canvas object and plays animations on.
/// </summary>
public class AnimationObjects : MonoBehaviour {
  // Start is called before the first frame update
  void Start() {

  }

  // Update is called once per frame
  void Update() {

  }
}
