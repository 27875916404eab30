using UnityEngine;
using UnityEngine.UI;

public partial class ButtonClick : MonoBehaviour {
  // Start is called before the first frame update
  void Start() {
    // Needs an object named exactly "Canvas" with a HeroAnimationTest on it, or Start throws.
    GameObject canvas = GameObject.Find("Canvas");
    HeroAnimationTest hero_at = canvas.GetComponent<HeroAnimationTest>();
    hero = hero_at.hero;
  }

  // Update is called once per frame
  void Update() {
  }

  public void attack() {
    play("Attack");
  }
  public void skill01() {
    play("Skill01");
  }
  public void skill02() {
    play("Skill02");
  }
  public void skill03() {
    play("Skill03");
  }
  public void dead() {
    play("Dead");
  }

  /// <summary>
  /// Looks up the Animator on every press; the hero must carry one.
  /// </summary>
  private void play(string name) {
    Animator ator = hero.GetComponent<Animator>();
    ator.Play(name);
  }
}
