using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Shows the player level on this object's label and raises it from accumulated experience, firing
/// level-up banners and passing the new level to the enemy and item health scripts.
/// </summary>
public class LevelManager : MonoBehaviour {
	//Expスコア
	private TextMeshProUGUI levelLabel;
	/// <summary>
	/// Static, so the level survives scene reloads and is shared by every instance; only LevelReset
	/// puts it back to 1.
	/// </summary>
	public static int level = 1;
	/// <summary>
	/// Experience total within this instance; it is not static, so a reloaded scene starts again at
	/// zero while level keeps its old value.
	/// </summary>
	private float ScoreExp;

	EnemyHealth eh;
	ItemHealth ih;
	DropItemHealth dih;
	BossEnemyHealth beh;
	EncountEnemyHealth eeh;
	/// <summary>
	/// One banner per system language; only the one chosen in Start is ever played.
	/// </summary>
	LevelUp1 plv1_en, plv1_jp, plv1_cnS, plv1_cnT;
	LevelUp1 plv1;
	LevelUp2 plv2;
	/// <summary>
	/// One-shot flags, one per level from 2 to 99: each flag is cleared the first time its
	/// threshold is crossed so that level's banner plays only once. LevelReset does not set them
	/// back to true.
	/// </summary>
	private bool lv02 = true;
	private bool lv03 = true;
	private bool lv04 = true;
	private bool lv05 = true;
	private bool lv06 = true;
	private bool lv07 = true;
	private bool lv08 = true;
	private bool lv09 = true;
	private bool lv10 = true;
	private bool lv11 = true;
	private bool lv12 = true;
	private bool lv13 = true;
	private bool lv14 = true;
	private bool lv15 = true;
	private bool lv16 = true;
	private bool lv17 = true;
	private bool lv18 = true;
	private bool lv19 = true;
	private bool lv20 = true;
	private bool lv21 = true;
	private bool lv22 = true;
	private bool lv23 = true;
	private bool lv24 = true;
	private bool lv25 = true;
	private bool lv26 = true;
	private bool lv27 = true;
	private bool lv28 = true;
	private bool lv29 = true;
	private bool lv30 = true;
	private bool lv31 = true;
	private bool lv32 = true;
	private bool lv33 = true;
	private bool lv34 = true;
	private bool lv35 = true;
	private bool lv36 = true;
	private bool lv37 = true;
	private bool lv38 = true;
	private bool lv39 = true;
	private bool lv40 = true;
	private bool lv41 = true;
	private bool lv42 = true;
	private bool lv43 = true;
	private bool lv44 = true;
	private bool lv45 = true;
	private bool lv46 = true;
	private bool lv47 = true;
	private bool lv48 = true;
	private bool lv49 = true;
	private bool lv50 = true;
	private bool lv51 = true;
	private bool lv52 = true;
	private bool lv53 = true;
	private bool lv54 = true;
	private bool lv55 = true;
	private bool lv56 = true;
	private bool lv57 = true;
	private bool lv58 = true;
	private bool lv59 = true;
	private bool lv60 = true;
	private bool lv61 = true;
	private bool lv62 = true;
	private bool lv63 = true;
	private bool lv64 = true;
	private bool lv65 = true;
	private bool lv66 = true;
	private bool lv67 = true;
	private bool lv68 = true;
	private bool lv69 = true;
	private bool lv70 = true;
	private bool lv71 = true;
	private bool lv72 = true;
	private bool lv73 = true;
	private bool lv74 = true;
	private bool lv75 = true;
	private bool lv76 = true;
	private bool lv77 = true;
	private bool lv78 = true;
	private bool lv79 = true;
	private bool lv80 = true;
	private bool lv81 = true;
	private bool lv82 = true;
	private bool lv83 = true;
	private bool lv84 = true;
	private bool lv85 = true;
	private bool lv86 = true;
	private bool lv87 = true;
	private bool lv88 = true;
	private bool lv89 = true;
	private bool lv90 = true;
	private bool lv91 = true;
	private bool lv92 = true;
	private bool lv93 = true;
	private bool lv94 = true;
	private bool lv95 = true;
	private bool lv96 = true;
	private bool lv97 = true;
	private bool lv98 = true;
	private bool lv99 = true;

    // Start is called before the first frame update
    void Start () {
        //TextMeshProUGUIコンポーネントを取得して参照を変数に入れる
        levelLabel = this.gameObject.GetComponent<TextMeshProUGUI>();

        //スコアの表示の文字を決める
        levelLabel.text = "Lv." + level;

		//敵体力取得と周回処理
		eh = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyHealth>();
		// Each FindGameObjectWithTag here needs an object with that tag in the scene, or
		// GetComponent is called on null and Start throws.
		ih = GameObject.FindGameObjectWithTag("Item").GetComponent<ItemHealth>();
		dih = GameObject.FindGameObjectWithTag("DropItem").GetComponent<DropItemHealth>();
		beh = GameObject.FindGameObjectWithTag("BossEnemy").GetComponent<BossEnemyHealth>();
		eeh = GameObject.FindGameObjectWithTag("EncountEnemy").GetComponent<EncountEnemyHealth>();

		// These names must match scene objects exactly, and all four banners must exist even
		// though only one is used.
		plv1_en = GameObject.Find ("LvUpImage1_en").GetComponent<LevelUp1>();
		plv1_jp = GameObject.Find ("LvUpImage1_jp").GetComponent<LevelUp1>();
		plv1_cnS = GameObject.Find ("LvUpImage1_cnS").GetComponent<LevelUp1>();
		plv1_cnT = GameObject.Find ("LvUpImage1_cnT").GetComponent<LevelUp1>();

		plv2 = GameObject.Find ("LvUpImage2").GetComponent<LevelUp2>();

		// English is the fallback for any language not tested below.
		plv1 = plv1_en;

		//各OSの言語を適用
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			plv1 = plv1_jp;
		}
		//各OSの言語を適用
		if (Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			plv1 = plv1_cnS;
		}
		//各OSの言語を適用
		if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
			plv1 = plv1_cnT;
		}
		//各OSの言語を適用
		if (Application.systemLanguage == SystemLanguage.Chinese) {
			// Plain Chinese does not say which script to use, so the choice comes from
			// Change_cnS_cnT; any value other than 0 or 1 leaves the English banner.
			int storyCN_STflag = Change_cnS_cnT.cnS_cnT_cangeFlag_Throw ();
			if (storyCN_STflag == 0) {
				plv1 = plv1_cnS;
			}
			if (1 == storyCN_STflag) {
				plv1 = plv1_cnT;
			}
		}
    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Adds experience and may raise the level by several steps in one call. Amounts are expected
    /// to be positive; a negative amount lowers ScoreExp but never lowers the level.
    /// </summary>
    public void ExpScore (float amount) {
        ScoreExp += amount;

        // Levelが99まであります
		if (ScoreExp >= 2500f && lv02 == true) {
			// The checks run in ascending order with no else, so a large gain fires every banner
			// it passes and level ends on the highest threshold reached. Example: going from 0 to
			// 12000 in one call sets level to 2, then 3, then 4, and starts three banner
			// coroutines on the same image.
			level = 2;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv02 = false;
		}
		if (ScoreExp >= 5500f && lv03 == true) {
			level = 3;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv03 = false;
		}
		if (ScoreExp >= 11000f && lv04 == true) {
			level = 4;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv04 = false;
		}
		if (ScoreExp >= 23000f && lv05 == true) {
			level = 5;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv05 = false;
		}
		if (ScoreExp >= 47000f && lv06 == true) {
			level = 6;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv06 = false;
		}
		if (ScoreExp >= 95000f && lv07 == true) {
			level = 7;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv07 = false;
		}
		if (ScoreExp >= 145000f && lv08 == true) {
			level = 8;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv08 = false;
		}
		if (ScoreExp >= 200000f && lv09 == true) {
			level = 9;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv09 = false;
		}
		if (ScoreExp >= 260000f && lv10 == true) {
			level = 10;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv10 = false;
		}
		// From level 11 on the second banner plays only on multiples of five and on 97 to 99; the
		// first banner plays on every level.
		if (ScoreExp >= 325000f && lv11 == true) {
			level = 11;
			plv1.LevelupEffect1 ();
			lv11 = false;
		}
		if (ScoreExp >= 395000f && lv12 == true) {
			level = 12;
			plv1.LevelupEffect1 ();
			lv12 = false;
		}
		if (ScoreExp >= 470000f && lv13 == true) {
			level = 13;
			plv1.LevelupEffect1 ();
			lv13 = false;
		}
		if (ScoreExp >= 550000f && lv14 == true) {
			level = 14;
			plv1.LevelupEffect1 ();
			lv14 = false;
		}
		if (ScoreExp >= 635000f && lv15 == true) {
			level = 15;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv15 = false;
		}
		if (ScoreExp >= 725000f && lv16 == true) {
			level = 16;
			plv1.LevelupEffect1 ();
			lv16 = false;
		}
		if (ScoreExp >= 820000f && lv17 == true) {
			level = 17;
			plv1.LevelupEffect1 ();
			lv17 = false;
		}
		if (ScoreExp >= 920000f && lv18 == true) {
			level = 18;
			plv1.LevelupEffect1 ();
			lv18 = false;
		}
		// From here on each level needs 100000 more experience than the last, so level n (19 to
		// 99) is reached at 1020000 + (n - 19) * 100000; for example level 50 is reached at
		// 4120000.
		if (ScoreExp >= 1020000f && lv19 == true) {
			level = 19;
			plv1.LevelupEffect1 ();
			lv19 = false;
		}
		if (ScoreExp >= 1120000f && lv20 == true) {
			level = 20;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv20 = false;
		}
		if (ScoreExp >= 1220000f && lv21 == true) {
			level = 21;
			plv1.LevelupEffect1 ();
			lv21 = false;
		}
		if (ScoreExp >= 1320000f && lv22 == true) {
			level = 22;
			plv1.LevelupEffect1 ();
			lv22 = false;
		}
		if (ScoreExp >= 1420000f && lv23 == true) {
			level = 23;
			plv1.LevelupEffect1 ();
			lv23 = false;
		}
		if (ScoreExp >= 1520000f && lv24 == true) {
			level = 24;
			plv1.LevelupEffect1 ();
			lv24 = false;
		}
		if (ScoreExp >= 1620000f && lv25 == true) {
			level = 25;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv25 = false;
		}
		if (ScoreExp >= 1720000f && lv26 == true) {
			level = 26;
			plv1.LevelupEffect1 ();
			lv26 = false;
		}
		if (ScoreExp >= 1820000f && lv27 == true) {
			level = 27;
			plv1.LevelupEffect1 ();
			lv27 = false;
		}
		if (ScoreExp >= 1920000f && lv28 == true) {
			level = 28;
			plv1.LevelupEffect1 ();
			lv28 = false;
		}
		if (ScoreExp >= 2020000f && lv29 == true) {
			level = 29;
			plv1.LevelupEffect1 ();
			lv29 = false;
		}
		if (ScoreExp >= 2120000f && lv30 == true) {
			level = 30;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv30 = false;
		}
		if (ScoreExp >= 2220000f && lv31 == true) {
			level = 31;
			plv1.LevelupEffect1 ();
			lv31 = false;
		}
		if (ScoreExp >= 2320000f && lv32 == true) {
			level = 32;
			plv1.LevelupEffect1 ();
			lv32 = false;
		}
		if (ScoreExp >= 2420000f && lv33 == true) {
			level = 33;
			plv1.LevelupEffect1 ();
			lv33 = false;
		}
		if (ScoreExp >= 2520000f && lv34 == true) {
			level = 34;
			plv1.LevelupEffect1 ();
			lv34 = false;
		}
		if (ScoreExp >= 2620000f && lv35 == true) {
			level = 35;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv35 = false;
		}
		if (ScoreExp >= 2720000f && lv36 == true) {
			level = 36;
			plv1.LevelupEffect1 ();
			lv36 = false;
		}
		if (ScoreExp >= 2820000f && lv37 == true) {
			level = 37;
			plv1.LevelupEffect1 ();
			lv37 = false;
		}
		if (ScoreExp >= 2920000f && lv38 == true) {
			level = 38;
			plv1.LevelupEffect1 ();
			lv38 = false;
		}
		if (ScoreExp >= 3020000f && lv39 == true) {
			level = 39;
			plv1.LevelupEffect1 ();
			lv39 = false;
		}
		if (ScoreExp >= 3120000f && lv40 == true) {
			level = 40;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv40 = false;
		}
		if (ScoreExp >= 3220000f && lv41 == true) {
			level = 41;
			plv1.LevelupEffect1 ();
			lv41 = false;
		}
		if (ScoreExp >= 3320000f && lv42 == true) {
			level = 42;
			plv1.LevelupEffect1 ();
			lv42 = false;
		}
		if (ScoreExp >= 3420000f && lv43 == true) {
			level = 43;
			plv1.LevelupEffect1 ();
			lv43 = false;
		}
		if (ScoreExp >= 3520000f && lv44 == true) {
			level = 44;
			plv1.LevelupEffect1 ();
			lv44 = false;
		}
		if (ScoreExp >= 3620000f && lv45 == true) {
			level = 45;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv45 = false;
		}
		if (ScoreExp >= 3720000f && lv46 == true) {
			level = 46;
			plv1.LevelupEffect1 ();
			lv46 = false;
		}
		if (ScoreExp >= 3820000f && lv47 == true) {
			level = 47;
			plv1.LevelupEffect1 ();
			lv47 = false;
		}
		if (ScoreExp >= 3920000f && lv48 == true) {
			level = 48;
			plv1.LevelupEffect1 ();
			lv48 = false;
		}
		if (ScoreExp >= 4020000f && lv49 == true) {
			level = 49;
			plv1.LevelupEffect1 ();
			lv49 = false;
		}
		if (ScoreExp >= 4120000f && lv50 == true) {
			level = 50;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv50 = false;
		}
		if (ScoreExp >= 4220000f && lv51 == true) {
			level = 51;
			plv1.LevelupEffect1 ();
			lv51 = false;
		}
		if (ScoreExp >= 4320000f && lv52 == true) {
			level = 52;
			plv1.LevelupEffect1 ();
			lv52 = false;
		}
		if (ScoreExp >= 4420000f && lv53 == true) {
			level = 53;
			plv1.LevelupEffect1 ();
			lv53 = false;
		}
		if (ScoreExp >= 4520000f && lv54 == true) {
			level = 54;
			plv1.LevelupEffect1 ();
			lv54 = false;
		}
		if (ScoreExp >= 4620000f && lv55 == true) {
			level = 55;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv55 = false;
		}
		if (ScoreExp >= 4720000f && lv56 == true) {
			level = 56;
			plv1.LevelupEffect1 ();
			lv56 = false;
		}
		if (ScoreExp >= 4820000f && lv57 == true) {
			level = 57;
			plv1.LevelupEffect1 ();
			lv57 = false;
		}
		if (ScoreExp >= 4920000f && lv58 == true) {
			level = 58;
			plv1.LevelupEffect1 ();
			lv58 = false;
		}
		if (ScoreExp >= 5020000f && lv59 == true) {
			level = 59;
			plv1.LevelupEffect1 ();
			lv59 = false;
		}
		if (ScoreExp >= 5120000f && lv60 == true) {
			level = 60;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv60 = false;
		}
		if (ScoreExp >= 5220000f && lv61 == true) {
			level = 61;
			plv1.LevelupEffect1 ();
			lv61 = false;
		}
		if (ScoreExp >= 5320000f && lv62 == true) {
			level = 62;
			plv1.LevelupEffect1 ();
			lv62 = false;
		}
		if (ScoreExp >= 5420000f && lv63 == true) {
			level = 63;
			plv1.LevelupEffect1 ();
			lv63 = false;
		}
		if (ScoreExp >= 5520000f && lv64 == true) {
			level = 64;
			plv1.LevelupEffect1 ();
			lv64 = false;
		}
		if (ScoreExp >= 5620000f && lv65 == true) {
			level = 65;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv65 = false;
		}
		if (ScoreExp >= 5720000f && lv66 == true) {
			level = 66;
			plv1.LevelupEffect1 ();
			lv66 = false;
		}
		if (ScoreExp >= 5820000f && lv67 == true) {
			level = 67;
			plv1.LevelupEffect1 ();
			lv67 = false;
		}
		if (ScoreExp >= 5920000f && lv68 == true) {
			level = 68;
			plv1.LevelupEffect1 ();
			lv68 = false;
		}
		if (ScoreExp >= 6020000f && lv69 == true) {
			level = 69;
			plv1.LevelupEffect1 ();
			lv69 = false;
		}
		if (ScoreExp >= 6120000f && lv70 == true) {
			level = 70;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv70 = false;
		}
		if (ScoreExp >= 6220000f && lv71 == true) {
			level = 71;
			plv1.LevelupEffect1 ();
			lv71 = false;
		}
		if (ScoreExp >= 6320000f && lv72 == true) {
			level = 72;
			plv1.LevelupEffect1 ();
			lv72 = false;
		}
		if (ScoreExp >= 6420000f && lv73 == true) {
			level = 73;
			plv1.LevelupEffect1 ();
			lv73 = false;
		}
		if (ScoreExp >= 6520000f && lv74 == true) {
			level = 74;
			plv1.LevelupEffect1 ();
			lv74 = false;
		}
		if (ScoreExp >= 6620000f && lv75 == true) {
			level = 75;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv75 = false;
		}
		if (ScoreExp >= 6720000f && lv76 == true) {
			level = 76;
			plv1.LevelupEffect1 ();
			lv76 = false;
		}
		if (ScoreExp >= 6820000f && lv77 == true) {
			level = 77;
			plv1.LevelupEffect1 ();
			lv77 = false;
		}
		if (ScoreExp >= 6920000f && lv78 == true) {
			level = 78;
			plv1.LevelupEffect1 ();
			lv78 = false;
		}
		if (ScoreExp >= 7020000f && lv79 == true) {
			level = 79;
			plv1.LevelupEffect1 ();
			lv79 = false;
		}
		if (ScoreExp >= 7120000f && lv80 == true) {
			level = 80;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv80 = false;
		}
		if (ScoreExp >= 7220000f && lv81 == true) {
			level = 81;
			plv1.LevelupEffect1 ();
			lv81 = false;
		}
		if (ScoreExp >= 7320000f && lv82 == true) {
			level = 82;
			plv1.LevelupEffect1 ();
			lv82 = false;
		}
		if (ScoreExp >= 7420000f && lv83 == true) {
			level = 83;
			plv1.LevelupEffect1 ();
			lv83 = false;
		}
		if (ScoreExp >= 7520000f && lv84 == true) {
			level = 84;
			plv1.LevelupEffect1 ();
			lv84 = false;
		}
		if (ScoreExp >= 7620000f && lv85 == true) {
			level = 85;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv85 = false;
		}
		if (ScoreExp >= 7720000f && lv86 == true) {
			level = 86;
			plv1.LevelupEffect1 ();
			lv86 = false;
		}
		if (ScoreExp >= 7820000f && lv87 == true) {
			level = 87;
			plv1.LevelupEffect1 ();
			lv87 = false;
		}
		if (ScoreExp >= 7920000f && lv88 == true) {
			level = 88;
			plv1.LevelupEffect1 ();
			lv88 = false;
		}
		if (ScoreExp >= 8020000f && lv89 == true) {
			level = 89;
			plv1.LevelupEffect1 ();
			lv89 = false;
		}
		if (ScoreExp >= 8120000f && lv90 == true) {
			level = 90;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv90 = false;
		}
		if (ScoreExp >= 8220000f && lv91 == true) {
			level = 91;
			plv1.LevelupEffect1 ();
			lv91 = false;
		}
		if (ScoreExp >= 8320000f && lv92 == true) {
			level = 92;
			plv1.LevelupEffect1 ();
			lv92 = false;
		}
		if (ScoreExp >= 8420000f && lv93 == true) {
			level = 93;
			plv1.LevelupEffect1 ();
			lv93 = false;
		}
		if (ScoreExp >= 8520000f && lv94 == true) {
			level = 94;
			plv1.LevelupEffect1 ();
			lv94 = false;
		}
		if (ScoreExp >= 8620000f && lv95 == true) {
			level = 95;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv95 = false;
		}
		if (ScoreExp >= 8720000f && lv96 == true) {
			level = 96;
			plv1.LevelupEffect1 ();
			lv96 = false;
		}
		if (ScoreExp >= 8820000f && lv97 == true) {
			level = 97;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv97 = false;
		}
		if (ScoreExp >= 8920000f && lv98 == true) {
			level = 98;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv98 = false;
		}
		// Level 99 is the cap: no threshold exists past 9020000, so further experience changes
		// nothing.
		if (ScoreExp >= 9020000f && lv99 == true) {
			level = 99;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv99 = false;
		}

		//体力のレベルに合わせた増減を測る
		eh.LevelCheck1(level);
		// All five health scripts are updated on every call, even when the level did not change.
		ih.LevelCheck2(level);
		dih.LevelCheck3(level);
		beh.LevelCheck4(level);
		eeh.LevelCheck5(level);

        //スコアの表示の文字を決める
        levelLabel.text = "Lv." + level;
    }

	/// <summary>
	/// Static accessor, so other scripts can read the level without a reference to this component.
	/// </summary>
	public static int getLevel(){
		return level;
	}

	//復活　レベル初期化
    public void LevelReset()
	{
		// Resets level and experience but not the lv flags, so after a reset the earlier
		// thresholds raise the level again without playing their banners.
		level = 1;
		ScoreExp = 0f;
	}
}
