using UnityEngine;
using UnityEngine.UI;

public partial class ButtonClick2 : MonoBehaviour {
  // Start is called before the first frame update
  void Start() {
    // Requires a Canvas object carrying AnimationObjects; objs is read once here.
    GameObject canvas = GameObject.Find("Canvas");
    AnimationObjects objss = canvas.GetComponent<AnimationObjects>();
    objs = objss.objs;
  }

  // Update is called once per frame
  void Update() {
  }

  public void attack() {
    play("Attack");
  }
  public void skill() {
    play("Skill");
  }
  public void dead1() {
    play("Dead1");
  }
  public void dead2() {
    play("Dead2");
  }
  public void move() {
    play("Move");
  }

  /// <summary>
  /// Plays the state on every object in turn; one without an Animator throws and stops the rest.
  /// </summary>
  private void play(string name) {
    foreach(GameObject i in objs) {
      Animator ator = i.GetComponent<Animator>();
      ator.Play(name);
    }
  }
}
