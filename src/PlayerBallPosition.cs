/*
 * Moves the ball object between Unity scenes and fixed spawn points when it touches tagged 2D
 * trigger colliders. OnTriggerEnter2D matches the other collider's tag. For most tags it plays a
 * one-shot sound, fades audio through an AudioFade found by the "Audio" tag, and schedules a
 * placement method by name 0.02 s later. Each scheduled placement loads a scene, sets
 * Time.timeScale to 1, and teleports the ball with its smoke effect switched off and on around the
 * move. The Destroy tags instead schedule respawns that also create a timed particle effect. The
 * public placement methods only reposition, for other code to call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using Spine.Unity;

/// <summary>
/// All state is the Inspector references below plus two audio components looked up at runtime.
/// Every scheduled method reads the same ball and smokeEf, so both must be assigned before any
/// trigger fires.
/// </summary>
public class PlayerBallPosition : MonoBehaviour
{
	/// <summary>
	/// Each placement writes this object's position and rotation directly, so whatever moved it
	/// before the transition is overwritten.
	/// </summary>
	public GameObject ball;
	/// <summary>
	/// Hidden only by Retry2 and Retry3 during their one-second wait; Retry1 and every scene
	/// transition leave it as it is.
	/// </summary>
	public GameObject playerGraph;
	/// <summary>
	/// Switched off and on in the same calls as ball everywhere in this class, so the two always
	/// disappear and reappear together.
	/// </summary>
	public GameObject smokeEf;
	/// <summary>
	/// Needs a ParticleSystem on its root. The retry methods read that component's main duration to
	/// time the destruction of each spawned copy, and the lookup throws if the component is absent.
	/// </summary>
	public GameObject spwanEffPrefab;
	/// <summary>
	/// Holds only the most recent copy. Each copy already has its own Destroy timer, so overwriting
	/// this reference during a quick second retry does not stop the older copy from being removed.
	/// </summary>
	private GameObject spwanEff;

	/// <summary>
	/// Played with PlayOneShot of its own clip, so two transitions close together layer their
	/// sounds instead of cutting each other off.
	/// </summary>
	private AudioSource kaidanSE;
	/// <summary>
	/// Looked up again on every transition rather than cached once, so it always refers to
	/// whichever object tagged "Audio" exists in the current scene.
	/// </summary>
	private AudioFade af;

	// Start is called before the first frame update
	void Start()
    {
		// The same point is used by Retry1, BossBattle_a_Warp and BossBattle_win, so the start
		// position and those respawns coincide.
		ball.transform.position = new Vector2(8.64f, 5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		// GetComponents returns the AudioSources on this object, and index 1 takes the second one.
		// The object needs at least two AudioSources, or this line throws IndexOutOfRangeException
		// and kaidanSE stays unset for every later transition.
		AudioSource[] audioSources = GetComponents<AudioSource>();
		kaidanSE = audioSources[1];
	}

	/// <summary>
	/// Runs when another 2D collider enters this object's trigger. The checks are separate ifs, but
	/// a GameObject has one tag, so at most one branch matches per contact. Every action is
	/// deferred through Invoke by method-name string, so renaming a target method breaks that route
	/// without a compiler error. Invoke delays count scaled game time. Nothing cancels a pending
	/// Invoke, so touching two tagged triggers within the delay schedules both moves.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collision)
	{
		// The three Destroy tags play no sound and leave the audio alone; they only schedule a
		// respawn one second later. Touching the same trigger again within that second schedules a
		// second respawn.
		if (collision.gameObject.tag == "Destroy")
		{
			Invoke("Retry1", 1f);
		}

		if (collision.gameObject.tag == "Destroy_b")
		{
			Invoke("Retry2", 1f);
		}

		if (collision.gameObject.tag == "Destroy_c")
		{
			Invoke("Retry3", 1f);
		}

		// Pattern used by the transition branches: sound first, then the fade, then a 0.02 s delay
		// before the scene change. If no object tagged "Audio" exists or it lacks AudioFade, the
		// fade line throws NullReferenceException and the Invoke below is never reached.
		if (collision.gameObject.tag == "OutField_b_Move")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			// With timeScale at 1, the move fires on the first frame after about 0.02 s. If
			// timeScale were 0, Invoke would not fire at all, so the reset to 1 inside the target
			// cannot end a pause that is already in effect.
			Invoke("OutField_b_MovePos", 0.02f);
		}

		// OutField_a_Scene is the destination of many exits here: dungeon a and b exits, Sky,
		// BigTree and the first encounter exit. Each lands at its own coordinates.
		if (collision.gameObject.tag == "OutField_a_Move")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("OutField_a_MovePos", 0.02f);
		}

		if (collision.gameObject.tag == "Dungeon_a_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			// Dungeon_a_In and Dungeon_a_In2 lead to different scenes. This one goes to
			// Dungeon_a00_Scene; the other goes to Dungeon_a02_Scene.
			Invoke("Dungeon_a_InPos1", 0.02f);
		}

		// Both dungeon a exits go to OutField_a_Scene, but Out1 lands at (-2.4, 10) and Out2 lands
		// at (8.64, 29.5).
		if (collision.gameObject.tag == "Dungeon_a_Out1")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_a_OutPos1", 0.02f);
		}

		if (collision.gameObject.tag == "Dungeon_a_Out2")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_a_OutPos2", 0.02f);
		}

		// B1F_In goes to Dungeon_a02_Scene and B2F_In goes to Dungeon_a01_Scene. Both matching Out
		// tags return to Dungeon_a00_Scene at (7, 6), the same point Dungeon_a_In uses.
		if (collision.gameObject.tag == "Dungeon_a_B1F_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_a_B1F_InPos", 0.02f);
		}

		if (collision.gameObject.tag == "Dungeon_a_B1F_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_a_B1F_OutPos1", 0.02f);
		}

		if (collision.gameObject.tag == "Dungeon_a_B2F_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_a_B2F_InPos", 0.02f);
		}

		if (collision.gameObject.tag == "Dungeon_a_B2F_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_a_B2F_OutPos1", 0.02f);
		}

		// This tag is routed to Dungeon_a_B1F_OutPos2, which loads OutField_c_Scene. To trace a
		// route, follow the invoked method, not the tag name.
		if (collision.gameObject.tag == "OutField_c_Move")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_a_B1F_OutPos2", 0.02f);
		}



		if (collision.gameObject.tag == "Dungeon_a_In2")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_a_InPos2", 0.02f);
		}


		// Dungeon b enters at (8, 6.8) in Dungeon_b00_Scene and exits to OutField_a_Scene at
		// (-3.3, 26.5).
		if (collision.gameObject.tag == "Dungeon_b_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_b_InPos", 0.02f);
		}


		if (collision.gameObject.tag == "Dungeon_b_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_b_OutPos", 0.02f);
		}


		// Dungeon c's entrance and its B1F_2 exit both arrive in Dungeon_c00_Scene at (-7.9, 2.9).
		if (collision.gameObject.tag == "Dungeon_c_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_c_InPos", 0.02f);
		}


		if (collision.gameObject.tag == "Dungeon_c_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_c_OutPos", 0.02f);
		}


		// B1F_1_In loads Dungeon_c01_Scene, and its Out returns to OutField_b_Scene. B1F_2_In
		// loads Dungeon_c02_Scene, and its Out returns to Dungeon_c00_Scene.
		if (collision.gameObject.tag == "Dungeon_c_B1F_1_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_c_B1F_1_InPos", 0.02f);
		}


		if (collision.gameObject.tag == "Dungeon_c_B1F_1_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_c_B1F_1_OutPos", 0.02f);
		}


		if (collision.gameObject.tag == "Dungeon_c_B1F_2_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_c_B1F_2_InPos", 0.02f);
		}


		if (collision.gameObject.tag == "Dungeon_c_B1F_2_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_c_B1F_2_OutPos", 0.02f);
		}


		// Dungeon d enters Dungeon_d00_Scene at (8, 7.35) and exits to OutField_b_Scene at (-5.55,
		// 5.05).
		if (collision.gameObject.tag == "Dungeon_d_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_d_InPos", 0.02f);
		}


		if (collision.gameObject.tag == "Dungeon_d_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_d_OutPos", 0.02f);
		}


		// Dungeon e has three levels: e00 through this pair, e01 through the sky pair, and e02
		// through the last pair.
		if (collision.gameObject.tag == "Dungeon_e_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_e_InPos", 0.02f);
		}


		if (collision.gameObject.tag == "Dungeon_e_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_e_OutPos", 0.02f);
		}


		// This branch and Sky_In fade the audio but skip kaidanSE, so these two transitions have
		// no one-shot sound.
		if (collision.gameObject.tag == "Dungeon_e_sky_In")
		{
			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_e_sky_InPos", 0.02f);
		}


		if (collision.gameObject.tag == "Dungeon_e_sky_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_e_sky_OutPos", 0.02f);
		}


		// The last pair links Dungeon_e01_Scene and Dungeon_e02_Scene in both directions.
		if (collision.gameObject.tag == "Dungeon_e_last_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_e_last_InPos", 0.02f);
		}


		if (collision.gameObject.tag == "Dungeon_e_last_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Dungeon_e_last_OutPos", 0.02f);
		}



		// The shadow tags (BossShadow*, EncountShadow*) go straight to a battle scene after the
		// short delay. They make no sound and no fade call.
		if (collision.gameObject.tag == "BossShadow1")
		{
			Invoke("MiniBossBattle_a_In", 0.02f);
		}

		// For each boss area, the mini-boss exit and the big-boss exit invoke different methods
		// that load the same scene at the same point. For example, both a-side exits land in
		// Dungeon_b00_Scene at (7.2, 27.9).
		if (collision.gameObject.tag == "Dungeon_b_Boss_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("MiniBossBattle_a_Out", 0.02f);
		}


		if (collision.gameObject.tag == "BossBattle_a_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("BigBossBattle_a_Out", 0.02f);
		}



		// The z variants use separate battle scenes, EncountEvent00_Z and EncountEvent02_Z. Both
		// place the ball at (-8, 11.3).
		if (collision.gameObject.tag == "BossShadow1_z")
		{
			Invoke("BigBossBattle_a_Z_In", 0.02f);
		}

		if (collision.gameObject.tag == "BossBattle_a_Z_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("BigBossBattle_a_Z_Out", 0.02f);
		}



		// The second boss area follows the same three-tag layout as the first, returning to
		// Dungeon_d00_Scene.
		if (collision.gameObject.tag == "BossShadow2")
		{
			Invoke("MiniBossBattle_b_In", 0.02f);
		}

		if (collision.gameObject.tag == "Dungeon_d_Boss_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("MiniBossBattle_b_Out", 0.02f);
		}


		if (collision.gameObject.tag == "BossBattle_b_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("BigBossBattle_b_Out", 0.02f);
		}



		if (collision.gameObject.tag == "BossShadow2_z")
		{
			Invoke("BigBossBattle_b_Z_In", 0.02f);
		}

		if (collision.gameObject.tag == "BossBattle_b_Z_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("BigBossBattle_b_Z_Out", 0.02f);
		}




		// The third boss area has no z variant shown. Both of its exits return to
		// Dungeon_e02_Scene.
		if (collision.gameObject.tag == "BossShadow3")
		{
			Invoke("MiniBossBattle_c_In", 0.02f);
		}

		if (collision.gameObject.tag == "Dungeon_e_Boss_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("MiniBossBattle_c_Out", 0.02f);
		}


		if (collision.gameObject.tag == "BossBattle_c_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("BigBossBattle_c_Out", 0.02f);
		}




		// Encounter entries send the ball to battle scenes without sound or fade. Their exits play
		// the sound, fade, and return to one of the three OutField scenes.
		if (collision.gameObject.tag == "EncountShadow1")
		{
			Invoke("EncountBattle_a_In", 0.02f);
		}

		if (collision.gameObject.tag == "EncountBattle_a_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("EncountBattle_a_Out1", 0.02f);
		}


		if (collision.gameObject.tag == "EncountShadow2")
		{
			Invoke("EncountBattle_b_In", 0.02f);
		}

		if (collision.gameObject.tag == "EncountBattle_b_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("EncountBattle_b_Out1", 0.02f);
		}


		if (collision.gameObject.tag == "EncountShadow3")
		{
			Invoke("EncountBattle_c_In", 0.02f);
		}

		if (collision.gameObject.tag == "EncountBattle_c_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("EncountBattle_c_Out1", 0.02f);
		}




		// Town a links OutField_b_Scene, Town_a_Scene and Town_a_Room_Scene in a chain, each step
		// with sound and fade.
		if (collision.gameObject.tag == "Town_a_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Town_a_InPos", 0.02f);
		}


		if (collision.gameObject.tag == "Town_a_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Town_a_OutPos1", 0.02f);
		}


		if (collision.gameObject.tag == "Town_a_Room_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Town_a_Room_InPos", 0.02f);
		}


		if (collision.gameObject.tag == "Town_a_Room_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Town_a_Room_OutPos1", 0.02f);
		}




		// Sky_In fades without kaidanSE. Sky_Out plays it as usual.
		if (collision.gameObject.tag == "Sky_In")
		{
			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Sky_InPos", 0.02f);
		}

		if (collision.gameObject.tag == "Sky_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Sky_OutPos1", 0.02f);
		}




		// BigTree connects to OutField_a_Scene at (6.85, 9.68).
		if (collision.gameObject.tag == "BigTree_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("BigTree_InPos", 0.02f);
		}


		if (collision.gameObject.tag == "BigTree_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("BigTree_OutPos1", 0.02f);
		}




		// Castle connects to OutField_c_Scene at (8.17, 19.5).
		if (collision.gameObject.tag == "Castle_In")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Castle_InPos", 0.02f);
		}


		if (collision.gameObject.tag == "Castle_Out")
		{
			kaidanSE.PlayOneShot(kaidanSE.clip);

			af = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioFade>();
			af.AudioFadeOut();

			Invoke("Castle_OutPos1", 0.02f);
		}
	}

	/// <summary>
	/// Respawns in a single frame. The ball and smoke are switched off, moved to the start point
	/// (8.64, 5), and switched back on, then a spawn-effect copy is created. Unlike Retry2 and
	/// Retry3, this leaves playerGraph visible and has no second delay.
	/// </summary>
	private void Retry1()
	{
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(8.64f, 5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);
		ball.SetActive(true);
		smokeEf.SetActive(true);

		//スポーンエフェクトをPrefabから元に戻す
		spwanEff = Instantiate(spwanEffPrefab, transform.position, Quaternion.identity) as GameObject;
		// The copy is created at this component's own Transform position, not at the ball's. It is
		// destroyed after the prefab's main duration in seconds, and any particles still alive at
		// that moment go with it.
		Destroy(spwanEff, spwanEffPrefab.GetComponent<ParticleSystem>().main.duration);
	}

	/// <summary>
	/// Two-stage respawn: everything is hidden and moved now, and Retry2_1 shows it again one
	/// second later. Including the one-second delay in OnTriggerEnter2D, the ball reappears about
	/// two seconds after touching a Destroy_b trigger.
	/// </summary>
	private void Retry2()
	{
		ball.SetActive(false);
		smokeEf.SetActive(false);
		playerGraph.SetActive(false);
		ball.transform.position = new Vector2(9.5f, 13.5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		// The one-second wait runs on scaled time, so it stretches or stalls if timeScale changes
		// in between.
		Invoke("Retry2_1", 1f);
	}

	/// <summary>
	/// Second stage of Retry2. The spawn effect is created only here, at the moment the ball
	/// becomes visible again.
	/// </summary>
	private void Retry2_1()
	{
		ball.SetActive(true);
		smokeEf.SetActive(true);
		playerGraph.SetActive(true);

		//スポーンエフェクトをPrefabから元に戻す
		spwanEff = Instantiate(spwanEffPrefab, transform.position, Quaternion.identity) as GameObject;
		Destroy(spwanEff, spwanEffPrefab.GetComponent<ParticleSystem>().main.duration);
	}

	/// <summary>
	/// Same two-stage pattern as Retry2, reached from Destroy_c, with the respawn point at (-8.16,
	/// 10.2).
	/// </summary>
	private void Retry3()
	{
		ball.SetActive(false);
		smokeEf.SetActive(false);
		playerGraph.SetActive(false);
		ball.transform.position = new Vector2(-8.16f, 10.2f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		Invoke("Retry3_1", 1f);
	}

	/// <summary>
	/// Runs one second after Retry3 and restores all three hidden objects before creating the
	/// effect.
	/// </summary>
	private void Retry3_1()
	{
		ball.SetActive(true);
		smokeEf.SetActive(true);
		playerGraph.SetActive(true);

		//スポーンエフェクトをPrefabから元に戻す
		spwanEff = Instantiate(spwanEffPrefab, transform.position, Quaternion.identity) as GameObject;
		Destroy(spwanEff, spwanEffPrefab.GetComponent<ParticleSystem>().main.duration);
	}


	/// <summary>
	/// Every scene transition below follows this template. The scene name string must be in the
	/// build settings. A non-additive LoadScene finishes on a later frame, so the ball is moved
	/// before the new scene exists. Its position only carries over if the ball itself survives the
	/// load.
	/// </summary>
	private void OutField_b_MovePos()
	{
		SceneManager.LoadScene("OutField_b_Scene");
		// Time.timeScale is global and persists across scene loads, so this value also applies in
		// the incoming scene.
		Time.timeScale = 1;

		// Disabling ball and smokeEf before the move and enabling them after runs their OnDisable
		// and OnEnable callbacks on each side of the jump.
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(10f, 13.5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	/// <summary>
	/// Reached from OutField_a_Move. It lands at (-7.9, 7.3), a point no other OutField_a_Scene
	/// arrival uses.
	/// </summary>
	private void OutField_a_MovePos()
	{
		SceneManager.LoadScene("OutField_a_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-7.9f, 7.3f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	/// <summary>
	/// Reached from Dungeon_a_In. Dungeon_a_B1F_OutPos1 and Dungeon_a_B2F_OutPos1 produce the
	/// identical result: Dungeon_a00_Scene at (7, 6).
	/// </summary>
	private void Dungeon_a_InPos1()
	{
		SceneManager.LoadScene("Dungeon_a00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(7f, 6f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_a_In2. It loads the same scene as Dungeon_a_B1F_InPos, but at (7.68,
	/// 7.8) instead of (-6.72, 30).
	/// </summary>
	private void Dungeon_a_InPos2()
	{
		SceneManager.LoadScene("Dungeon_a02_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(7.68f, 7.8f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// First dungeon a exit, reached from Dungeon_a_Out1.
	/// </summary>
	private void Dungeon_a_OutPos1()
	{
		SceneManager.LoadScene("OutField_a_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-2.4f, 10f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Second dungeon a exit, reached from Dungeon_a_Out2. Same scene as the first exit, at a
	/// different point.
	/// </summary>
	private void Dungeon_a_OutPos2()
	{
		SceneManager.LoadScene("OutField_a_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(8.64f, 29.5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_a_B1F_In.
	/// </summary>
	private void Dungeon_a_B1F_InPos()
	{
		SceneManager.LoadScene("Dungeon_a02_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-6.72f, 30f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_a_B1F_Out. Its effect is identical to Dungeon_a_InPos1.
	/// </summary>
	private void Dungeon_a_B1F_OutPos1()
	{
		SceneManager.LoadScene("Dungeon_a00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(7f, 6f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_a_B2F_In. It is the only route shown here into Dungeon_a01_Scene.
	/// </summary>
	private void Dungeon_a_B2F_InPos()
	{
		SceneManager.LoadScene("Dungeon_a01_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(8.15f, 21.5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_a_B2F_Out. It returns to the same point as the other Dungeon_a00_Scene
	/// arrivals.
	/// </summary>
	private void Dungeon_a_B2F_OutPos1()
	{
		SceneManager.LoadScene("Dungeon_a00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(7f, 6f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Public and not scheduled by OnTriggerEnter2D. It moves the ball to (7, 6) within whatever
	/// scene is current. It does no scene load, sound, fade or time-scale reset; any of those must
	/// come from the caller.
	/// </summary>
	public void Dungeon_a_B2F_OutPos2()
	{
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(7f, 6f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Target of the OutField_c_Move tag. It arrives in OutField_c_Scene at (-8.16, 6.5).
	/// </summary>
	private void Dungeon_a_B1F_OutPos2()
	{
		SceneManager.LoadScene("OutField_c_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-8.16f, 6.5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	/// <summary>
	/// Reached from Dungeon_b_In.
	/// </summary>
	private void Dungeon_b_InPos()
	{
		SceneManager.LoadScene("Dungeon_b00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(8f, 6.8f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_b_Out.
	/// </summary>
	private void Dungeon_b_OutPos()
	{
		SceneManager.LoadScene("OutField_a_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-3.3f, 26.5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	/// <summary>
	/// Reached from Dungeon_c_In. Dungeon_c_B1F_2_OutPos lands at this same point.
	/// </summary>
	private void Dungeon_c_InPos()
	{
		SceneManager.LoadScene("Dungeon_c00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-7.9f, 2.9f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_c_Out. It lands in OutField_b_Scene at (-1.8, 26.1).
	/// </summary>
	private void Dungeon_c_OutPos()
	{
		SceneManager.LoadScene("OutField_b_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-1.8f, 26.1f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_c_B1F_1_In.
	/// </summary>
	private void Dungeon_c_B1F_1_InPos()
	{
		SceneManager.LoadScene("Dungeon_c01_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(5.75f, 30.2f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_c_B1F_1_Out. Its OutField_b_Scene arrival point, (-8.64, 6.95), differs
	/// from Dungeon_c_OutPos.
	/// </summary>
	private void Dungeon_c_B1F_1_OutPos()
	{
		SceneManager.LoadScene("OutField_b_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-8.64f, 6.95f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_c_B1F_2_In.
	/// </summary>
	private void Dungeon_c_B1F_2_InPos()
	{
		SceneManager.LoadScene("Dungeon_c02_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-8.17f, 25f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_c_B1F_2_Out.
	/// </summary>
	private void Dungeon_c_B1F_2_OutPos()
	{
		SceneManager.LoadScene("Dungeon_c00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-7.9f, 2.9f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	/// <summary>
	/// Reached from Dungeon_d_In.
	/// </summary>
	private void Dungeon_d_InPos()
	{
		SceneManager.LoadScene("Dungeon_d00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(8f, 7.35f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_d_Out.
	/// </summary>
	private void Dungeon_d_OutPos()
	{
		SceneManager.LoadScene("OutField_b_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-5.55f, 5.05f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	/// <summary>
	/// Reached from Dungeon_e_In.
	/// </summary>
	private void Dungeon_e_InPos()
	{
		SceneManager.LoadScene("Dungeon_e00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(8f, 4.7f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	/// <summary>
	/// Reached from Dungeon_e_Out. It lands in OutField_c_Scene at (-3, 27).
	/// </summary>
	private void Dungeon_e_OutPos()
	{
		SceneManager.LoadScene("OutField_c_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-3f, 27f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	private void Dungeon_e_sky_InPos()
	{
		// Reached from Dungeon_e_sky_In, whose branch plays no one-shot sound.
		SceneManager.LoadScene("Dungeon_e01_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-8f, 6f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	private void Dungeon_e_sky_OutPos()
	{
		// Reached from Dungeon_e_sky_Out. It returns to Dungeon_e00_Scene at (-8, 27.5), not at
		// the (8, 4.7) point used when entering from outside.
		SceneManager.LoadScene("Dungeon_e00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-8f, 27.5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	private void Dungeon_e_last_InPos()
	{
		// Reached from Dungeon_e_last_In.
		SceneManager.LoadScene("Dungeon_e02_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(8f, 6f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	private void Dungeon_e_last_OutPos()
	{
		// Reached from Dungeon_e_last_Out. It returns to Dungeon_e01_Scene at (-1.9, 27).
		SceneManager.LoadScene("Dungeon_e01_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-1.9f, 27f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	//ボス戦1突入
	private void MiniBossBattle_a_In()
	{
		// Reached from BossShadow1 with no sound or fade. All three mini-boss entries place the
		// ball at (-7, 6.5) in their battle scenes.
		SceneManager.LoadScene("EncountEvent00");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-7f, 6.5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//ボス戦1脱出
	private void MiniBossBattle_a_Out()
	{
		// Reached from Dungeon_b_Boss_Out. It has the same scene and point as BigBossBattle_a_Out
		// below.
		SceneManager.LoadScene("Dungeon_b00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(7.2f, 27.9f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//ボス戦1から勝利
	private void BigBossBattle_a_Out()
	{
		// Reached from BossBattle_a_Out.
		SceneManager.LoadScene("Dungeon_b00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(7.2f, 27.9f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//ボス戦z突入
	private void BigBossBattle_a_Z_In()
	{
		// Reached from BossShadow1_z. The point (-8, 11.3) matches Boss_MiniToBig, which places
		// the ball there without a scene load.
		SceneManager.LoadScene("EncountEvent00_Z");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-8f, 11.3f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//ボス戦z脱出
	private void BigBossBattle_a_Z_Out()
	{
		// Reached from BossBattle_a_Z_Out. It lands in Dungeon_c02_Scene at (4.2, 13.3).
		SceneManager.LoadScene("Dungeon_c02_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(4.2f, 13.3f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}



	//ボス戦2突入
	private void MiniBossBattle_b_In()
	{
		// Reached from BossShadow2.
		SceneManager.LoadScene("EncountEvent02");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-7f, 6.5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//ボス戦2脱出
	private void MiniBossBattle_b_Out()
	{
		// Reached from Dungeon_d_Boss_Out. It has the same result as BigBossBattle_b_Out.
		SceneManager.LoadScene("Dungeon_d00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-4.3f, 29.8f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//ボス戦2から勝利
	private void BigBossBattle_b_Out()
	{
		// Reached from BossBattle_b_Out.
		SceneManager.LoadScene("Dungeon_d00_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-4.3f, 29.8f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//ボス戦z突入
	private void BigBossBattle_b_Z_In()
	{
		// Reached from BossShadow2_z. It places the ball at the same point as the a-side z entry.
		SceneManager.LoadScene("EncountEvent02_Z");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-8f, 11.3f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//ボス戦z脱出
	private void BigBossBattle_b_Z_Out()
	{
		// Reached from BossBattle_b_Z_Out. It uses x -4.2 where the a-side z exit uses 4.2, so the
		// two arrive at different points of Dungeon_c02_Scene.
		SceneManager.LoadScene("Dungeon_c02_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-4.2f, 13.3f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}



	//ボス戦3突入
	private void MiniBossBattle_c_In()
	{
		// Reached from BossShadow3.
		SceneManager.LoadScene("EncountEvent04");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-7f, 6.5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//ボス戦3脱出
	private void MiniBossBattle_c_Out()
	{
		// Reached from Dungeon_e_Boss_Out.
		SceneManager.LoadScene("Dungeon_e02_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(5.5f, 12.7f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//ボス戦3脱出
	private void BigBossBattle_c_Out()
	{
		// Reached from BossBattle_c_Out. It has the same scene and point as MiniBossBattle_c_Out.
		SceneManager.LoadScene("Dungeon_e02_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(5.5f, 12.7f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//ボス戦ワープ
	private void BossBattle_a_Warp()
	{
		// Loads OutField_a_Scene at the point Start and Retry1 use, (8.64, 5).
		SceneManager.LoadScene("OutField_a_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(8.64f, 5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	public void Boss_MiniToBig()
	{
		// Public reposition without a scene load. It puts the ball at the z battle entry point
		// (-8, 11.3) within the current scene.
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-8f, 11.3f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	public void Boss_MiniToBig2()
	{
		// Like Boss_MiniToBig, but at (-8, 7.7). It also does no sound, fade, load or time-scale
		// change.
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-8f, 7.7f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//ボス戦から勝利
	public void BossBattle_win()
	{
		// Moves the ball back to the start point (8.64, 5) within the current scene, without
		// loading another.
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(8.64f, 5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	//通常戦突入
	private void EncountBattle_a_In()
	{
		// Reached from EncountShadow1. All three encounter entries place the ball at (-8, 0.6).
		SceneManager.LoadScene("EncountEvent01");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-8f, 0.6f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//通常戦脱出
	private void EncountBattle_a_Out1()
	{
		// Reached from EncountBattle_a_Out. It uses the same point as EncountBattle_a_Out2, which
		// differs only in skipping the load and the time-scale reset.
		SceneManager.LoadScene("OutField_a_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(6.95f, 20.3f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//通常戦から勝利
	public void EncountBattle_a_Out2()
	{
		// Public counterpart of EncountBattle_a_Out1 that stays in the current scene.
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(6.95f, 20.3f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	//通常戦2突入
	private void EncountBattle_b_In()
	{
		// Reached from EncountShadow2.
		SceneManager.LoadScene("EncountEvent03");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-8f, 0.6f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//通常戦2脱出
	private void EncountBattle_b_Out1()
	{
		// Reached from EncountBattle_b_Out.
		SceneManager.LoadScene("OutField_b_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-2.5f, 22f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//通常戦から勝利2
	public void EncountBattle_b_Out2()
	{
		// Public counterpart of EncountBattle_b_Out1 that stays in the current scene.
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-2.5f, 22f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	//通常戦3突入
	private void EncountBattle_c_In()
	{
		// Reached from EncountShadow3.
		SceneManager.LoadScene("EncountEvent05");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-8f, 0.6f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//通常戦3脱出
	private void EncountBattle_c_Out1()
	{
		// Reached from EncountBattle_c_Out. It lands in OutField_c_Scene at (3.85, 14).
		SceneManager.LoadScene("OutField_c_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(3.85f, 14f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	//通常戦から勝利3
	public void EncountBattle_c_Out2()
	{
		// Public counterpart of EncountBattle_c_Out1 that stays in the current scene.
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(3.85f, 14f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}




	//---ここからシーン移動



	//ここからタウン1
	private void Town_a_InPos()
	{
		// Reached from Town_a_In.
		SceneManager.LoadScene("Town_a_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(8.64f, 12f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	private void Town_a_OutPos1()
	{
		// Reached from Town_a_Out. It lands in OutField_b_Scene at (7.2, -1.6).
		SceneManager.LoadScene("OutField_b_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(7.2f, -1.6f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	public void Town_a_OutPos2()
	{
		// Public counterpart of Town_a_OutPos1, at the same point but without loading a scene.
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(7.2f, -1.6f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}




	private void Town_a_Room_InPos()
	{
		// Reached from Town_a_Room_In.
		SceneManager.LoadScene("Town_a_Room_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(5.1f, 2.8f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	private void Town_a_Room_OutPos1()
	{
		// Reached from Town_a_Room_Out. It returns to Town_a_Scene at (-3.6, 5.2), not at the
		// (8.64, 12) town entry point.
		SceneManager.LoadScene("Town_a_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-3.6f, 5.2f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	public void Town_a_Room_OutPos2()
	{
		// Public counterpart of Town_a_Room_OutPos1 that stays in the current scene.
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-3.6f, 5.2f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}





	//空中都市




	private void Sky_InPos()
	{
		// Reached from Sky_In, whose branch skips the one-shot sound.
		SceneManager.LoadScene("Sky_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(-2.15f, 30f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	private void Sky_OutPos1()
	{
		// Reached from Sky_Out.
		SceneManager.LoadScene("OutField_a_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(2.7f, 27f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	public void Sky_OutPos2()
	{
		// Public counterpart of Sky_OutPos1 that stays in the current scene.
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(2.7f, 27f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}




	//ビッグツリー


	private void BigTree_InPos()
	{
		// Reached from BigTree_In.
		SceneManager.LoadScene("BigTree_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(7.5f, 8f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	private void BigTree_OutPos1()
	{
		// Reached from BigTree_Out.
		SceneManager.LoadScene("OutField_a_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(6.85f, 9.68f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	public void BigTree_OutPos2()
	{
		// Public counterpart of BigTree_OutPos1 that stays in the current scene.
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(6.85f, 9.68f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	//お城


	private void Castle_InPos()
	{
		// Reached from Castle_In.
		SceneManager.LoadScene("Castle_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(7.15f, 7f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}


	private void Castle_OutPos1()
	{
		// Reached from Castle_Out.
		SceneManager.LoadScene("OutField_c_Scene");
		Time.timeScale = 1;

		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(8.17f, 19.5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}

	public void Castle_OutPos2()
	{
		// Public counterpart of Castle_OutPos1. Like every public mover here, it makes no scene,
		// audio or time-scale change.
		ball.SetActive(false);
		smokeEf.SetActive(false);
		ball.transform.position = new Vector2(8.17f, 19.5f);
		ball.transform.rotation = new Quaternion(0, 0, 0, 0);

		ball.SetActive(true);
		smokeEf.SetActive(true);
	}
}
