/*
 * Plays named Animator states on the hero held by the HeroAnimationTest component on the Canvas
 * object. Start caches that hero, so the button methods work only once Start has run.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {

    private GameObject hero;
    
	// Use this for initialization
	void Start () {
		GameObject canvas = GameObject.Find("Canvas");
        HeroAnimationTest script = canvas.GetComponent<HeroAnimationTest>();
        hero = script.hero;
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void attack()
    {
        play("Attack");
    }

	public void skill01()
	{
		play("Skill01");
	}

	public void skill02()
	{
		play("Skill02");
	}

	public void skill03()
	{
		play("Skill03");
	}

	public void dead()
	{
		play("Dead");
	}

    private void play(string name)
    {
        // The Animator is looked up on every click and not cached.
        Animator animator = hero.GetComponent<Animator>();
        animator.Play(name);
    }
}
