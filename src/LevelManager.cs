/*
 * Keeps an experience total, raises a static level from 1 up to 99 when ExpScore pushes that total
 * past fixed thresholds, shows the level as "Lv.N" on the TextMeshPro label on the same object,
 * and starts level-up banners. Start must run before ExpScore. It finds the label, one health
 * component under each of five tags, and the banner images by object name, and it picks one
 * language version of LevelUp1 from the system language. After every gain, the current level is
 * handed to all five health components. level is static and is read elsewhere through getLevel,
 * while ScoreExp belongs to each instance and starts at zero.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {
	//Expスコア
	private TextMeshProUGUI levelLabel;
	/// <summary>
	/// Static, so one value is shared by every instance and carries over when a new scene creates a
	/// new manager; it starts at 1, only ExpScore and LevelReset change it, and ExpScore only ever
	/// raises it.
	/// </summary>
	public static int level = 1;
	/// <summary>
	/// Experience total for this instance only, zero in each new manager; ExpScore adds to it with
	/// no cap or sign check, so a negative amount lowers it but never lowers level. As a float it
	/// holds whole numbers up to 16777216 exactly, so every threshold compares exactly, but small
	/// fractional gains lose precision once the total is in the millions.
	/// </summary>
	private float ScoreExp;

	/// <summary>
	/// One component per tag, taken in Start from the object FindGameObjectWithTag returns; each
	/// receives the level after every ExpScore call through its own LevelCheck method.
	/// </summary>
	EnemyHealth eh;
	ItemHealth ih;
	DropItemHealth dih;
	BossEnemyHealth beh;
	EncountEnemyHealth eeh;
	/// <summary>
	/// The four language versions of the first banner, each found by exact object name; only the
	/// one copied into plv1 is ever played.
	/// </summary>
	LevelUp1 plv1_en, plv1_jp, plv1_cnS, plv1_cnT;
	/// <summary>
	/// The banner chosen in Start from the system language; every level-up from 2 to 99 plays it.
	/// </summary>
	LevelUp1 plv1;
	/// <summary>
	/// Second banner, played only at levels 2 to 10, at every fifth level from 15 to 95, and at 97,
	/// 98 and 99.
	/// </summary>
	LevelUp2 plv2;
	/// <summary>
	/// One flag per level from 2 to 99, cleared when its threshold is crossed but no longer read:
	/// ExpScore tests the level itself, so a threshold plays its banner only while the level is
	/// below it, again after LevelReset, and never lowers a level kept from an earlier scene.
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
		// If a tag has no active object, FindGameObjectWithTag returns null and the GetComponent
		// call throws here; a found object without the component leaves a null field that ExpScore
		// later calls into.
		ih = GameObject.FindGameObjectWithTag("Item").GetComponent<ItemHealth>();
		dih = GameObject.FindGameObjectWithTag("DropItem").GetComponent<DropItemHealth>();
		beh = GameObject.FindGameObjectWithTag("BossEnemy").GetComponent<BossEnemyHealth>();
		eeh = GameObject.FindGameObjectWithTag("EncountEnemy").GetComponent<EncountEnemyHealth>();

		// GameObject.Find only returns active objects, so all five banner objects must be active
		// when Start runs; the banners hide by disabling their Image component, not their
		// GameObject.
		plv1_en = GameObject.Find ("LvUpImage1_en").GetComponent<LevelUp1>();
		plv1_jp = GameObject.Find ("LvUpImage1_jp").GetComponent<LevelUp1>();
		plv1_cnS = GameObject.Find ("LvUpImage1_cnS").GetComponent<LevelUp1>();
		plv1_cnT = GameObject.Find ("LvUpImage1_cnT").GetComponent<LevelUp1>();

		plv2 = GameObject.Find ("LvUpImage2").GetComponent<LevelUp2>();

		// English is the fallback; systemLanguage holds a single value, so at most one of the
		// following branches replaces it.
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
			// For the generic Chinese setting, the flag from Change_cnS_cnT decides: 0 selects
			// simplified, 1 selects traditional, and any other value keeps the English banner.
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
    /// Adds the gain, raises level past every threshold the new total has reached, then reports the
    /// level and redraws the label. The first gaps are uneven (2500, 5500, 11000, 23000, 47000,
    /// 95000). After that, the gap grows by 5000 a level, from 50000 at level 8 (145000) to 100000
    /// at level 18 (920000), and stays 100000 up to level 99 at 9020000. Example: at level 2 with
    /// 5000 experience, a gain of 700 gives 5700, which passes 5500 and sets level 3 but stops
    /// short of 11000.
    /// </summary>
    public void ExpScore (float amount) {
        ScoreExp += amount;

        // Levelが99まであります
		if (ScoreExp >= 2500f && level < 2) {
			// The checks run in ascending order with no else, so a large gain fires every banner
			// it passes and level ends on the highest threshold reached. Example: going from 0 to
			// 12000 in one call sets level to 2, then 3, then 4, and starts the banner three
			// times, each start replacing the last.
			level = 2;
			// LevelUp1 plays its sound through PlayOneShot, and stopping the coroutine does not
			// cut that sound off, so crossing three thresholds in one gain layers three copies of
			// the sound.
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv02 = false;
		}
		if (ScoreExp >= 5500f && level < 3) {
			level = 3;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv03 = false;
		}
		if (ScoreExp >= 11000f && level < 4) {
			level = 4;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv04 = false;
		}
		if (ScoreExp >= 23000f && level < 5) {
			level = 5;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv05 = false;
		}
		if (ScoreExp >= 47000f && level < 6) {
			level = 6;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv06 = false;
		}
		if (ScoreExp >= 95000f && level < 7) {
			level = 7;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv07 = false;
		}
		if (ScoreExp >= 145000f && level < 8) {
			level = 8;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv08 = false;
		}
		if (ScoreExp >= 200000f && level < 9) {
			level = 9;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv09 = false;
		}
		if (ScoreExp >= 260000f && level < 10) {
			level = 10;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv10 = false;
		}
		// Levels 11 to 14 play only the first banner.
		if (ScoreExp >= 325000f && level < 11) {
			level = 11;
			plv1.LevelupEffect1 ();
			lv11 = false;
		}
		if (ScoreExp >= 395000f && level < 12) {
			level = 12;
			plv1.LevelupEffect1 ();
			lv12 = false;
		}
		if (ScoreExp >= 470000f && level < 13) {
			level = 13;
			plv1.LevelupEffect1 ();
			lv13 = false;
		}
		if (ScoreExp >= 550000f && level < 14) {
			level = 14;
			plv1.LevelupEffect1 ();
			lv14 = false;
		}
		// Level 15 brings the second banner back; from here until 95 it plays only at multiples of
		// five.
		if (ScoreExp >= 635000f && level < 15) {
			level = 15;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv15 = false;
		}
		if (ScoreExp >= 725000f && level < 16) {
			level = 16;
			plv1.LevelupEffect1 ();
			lv16 = false;
		}
		if (ScoreExp >= 820000f && level < 17) {
			level = 17;
			plv1.LevelupEffect1 ();
			lv17 = false;
		}
		if (ScoreExp >= 920000f && level < 18) {
			level = 18;
			plv1.LevelupEffect1 ();
			lv18 = false;
		}
		// From here every threshold sits exactly 100000 above the previous one.
		if (ScoreExp >= 1020000f && level < 19) {
			level = 19;
			plv1.LevelupEffect1 ();
			lv19 = false;
		}
		if (ScoreExp >= 1120000f && level < 20) {
			level = 20;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv20 = false;
		}
		if (ScoreExp >= 1220000f && level < 21) {
			level = 21;
			plv1.LevelupEffect1 ();
			lv21 = false;
		}
		if (ScoreExp >= 1320000f && level < 22) {
			level = 22;
			plv1.LevelupEffect1 ();
			lv22 = false;
		}
		if (ScoreExp >= 1420000f && level < 23) {
			level = 23;
			plv1.LevelupEffect1 ();
			lv23 = false;
		}
		if (ScoreExp >= 1520000f && level < 24) {
			level = 24;
			plv1.LevelupEffect1 ();
			lv24 = false;
		}
		if (ScoreExp >= 1620000f && level < 25) {
			level = 25;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv25 = false;
		}
		if (ScoreExp >= 1720000f && level < 26) {
			level = 26;
			plv1.LevelupEffect1 ();
			lv26 = false;
		}
		if (ScoreExp >= 1820000f && level < 27) {
			level = 27;
			plv1.LevelupEffect1 ();
			lv27 = false;
		}
		if (ScoreExp >= 1920000f && level < 28) {
			level = 28;
			plv1.LevelupEffect1 ();
			lv28 = false;
		}
		if (ScoreExp >= 2020000f && level < 29) {
			level = 29;
			plv1.LevelupEffect1 ();
			lv29 = false;
		}
		if (ScoreExp >= 2120000f && level < 30) {
			level = 30;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv30 = false;
		}
		if (ScoreExp >= 2220000f && level < 31) {
			level = 31;
			plv1.LevelupEffect1 ();
			lv31 = false;
		}
		if (ScoreExp >= 2320000f && level < 32) {
			level = 32;
			plv1.LevelupEffect1 ();
			lv32 = false;
		}
		if (ScoreExp >= 2420000f && level < 33) {
			level = 33;
			plv1.LevelupEffect1 ();
			lv33 = false;
		}
		if (ScoreExp >= 2520000f && level < 34) {
			level = 34;
			plv1.LevelupEffect1 ();
			lv34 = false;
		}
		if (ScoreExp >= 2620000f && level < 35) {
			level = 35;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv35 = false;
		}
		if (ScoreExp >= 2720000f && level < 36) {
			level = 36;
			plv1.LevelupEffect1 ();
			lv36 = false;
		}
		if (ScoreExp >= 2820000f && level < 37) {
			level = 37;
			plv1.LevelupEffect1 ();
			lv37 = false;
		}
		if (ScoreExp >= 2920000f && level < 38) {
			level = 38;
			plv1.LevelupEffect1 ();
			lv38 = false;
		}
		if (ScoreExp >= 3020000f && level < 39) {
			level = 39;
			plv1.LevelupEffect1 ();
			lv39 = false;
		}
		if (ScoreExp >= 3120000f && level < 40) {
			level = 40;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv40 = false;
		}
		if (ScoreExp >= 3220000f && level < 41) {
			level = 41;
			plv1.LevelupEffect1 ();
			lv41 = false;
		}
		if (ScoreExp >= 3320000f && level < 42) {
			level = 42;
			plv1.LevelupEffect1 ();
			lv42 = false;
		}
		if (ScoreExp >= 3420000f && level < 43) {
			level = 43;
			plv1.LevelupEffect1 ();
			lv43 = false;
		}
		if (ScoreExp >= 3520000f && level < 44) {
			level = 44;
			plv1.LevelupEffect1 ();
			lv44 = false;
		}
		if (ScoreExp >= 3620000f && level < 45) {
			level = 45;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv45 = false;
		}
		if (ScoreExp >= 3720000f && level < 46) {
			level = 46;
			plv1.LevelupEffect1 ();
			lv46 = false;
		}
		if (ScoreExp >= 3820000f && level < 47) {
			level = 47;
			plv1.LevelupEffect1 ();
			lv47 = false;
		}
		if (ScoreExp >= 3920000f && level < 48) {
			level = 48;
			plv1.LevelupEffect1 ();
			lv48 = false;
		}
		if (ScoreExp >= 4020000f && level < 49) {
			level = 49;
			plv1.LevelupEffect1 ();
			lv49 = false;
		}
		if (ScoreExp >= 4120000f && level < 50) {
			level = 50;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv50 = false;
		}
		if (ScoreExp >= 4220000f && level < 51) {
			level = 51;
			plv1.LevelupEffect1 ();
			lv51 = false;
		}
		if (ScoreExp >= 4320000f && level < 52) {
			level = 52;
			plv1.LevelupEffect1 ();
			lv52 = false;
		}
		if (ScoreExp >= 4420000f && level < 53) {
			level = 53;
			plv1.LevelupEffect1 ();
			lv53 = false;
		}
		if (ScoreExp >= 4520000f && level < 54) {
			level = 54;
			plv1.LevelupEffect1 ();
			lv54 = false;
		}
		if (ScoreExp >= 4620000f && level < 55) {
			level = 55;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv55 = false;
		}
		if (ScoreExp >= 4720000f && level < 56) {
			level = 56;
			plv1.LevelupEffect1 ();
			lv56 = false;
		}
		if (ScoreExp >= 4820000f && level < 57) {
			level = 57;
			plv1.LevelupEffect1 ();
			lv57 = false;
		}
		if (ScoreExp >= 4920000f && level < 58) {
			level = 58;
			plv1.LevelupEffect1 ();
			lv58 = false;
		}
		if (ScoreExp >= 5020000f && level < 59) {
			level = 59;
			plv1.LevelupEffect1 ();
			lv59 = false;
		}
		if (ScoreExp >= 5120000f && level < 60) {
			level = 60;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv60 = false;
		}
		if (ScoreExp >= 5220000f && level < 61) {
			level = 61;
			plv1.LevelupEffect1 ();
			lv61 = false;
		}
		if (ScoreExp >= 5320000f && level < 62) {
			level = 62;
			plv1.LevelupEffect1 ();
			lv62 = false;
		}
		if (ScoreExp >= 5420000f && level < 63) {
			level = 63;
			plv1.LevelupEffect1 ();
			lv63 = false;
		}
		if (ScoreExp >= 5520000f && level < 64) {
			level = 64;
			plv1.LevelupEffect1 ();
			lv64 = false;
		}
		if (ScoreExp >= 5620000f && level < 65) {
			level = 65;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv65 = false;
		}
		if (ScoreExp >= 5720000f && level < 66) {
			level = 66;
			plv1.LevelupEffect1 ();
			lv66 = false;
		}
		if (ScoreExp >= 5820000f && level < 67) {
			level = 67;
			plv1.LevelupEffect1 ();
			lv67 = false;
		}
		if (ScoreExp >= 5920000f && level < 68) {
			level = 68;
			plv1.LevelupEffect1 ();
			lv68 = false;
		}
		if (ScoreExp >= 6020000f && level < 69) {
			level = 69;
			plv1.LevelupEffect1 ();
			lv69 = false;
		}
		if (ScoreExp >= 6120000f && level < 70) {
			level = 70;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv70 = false;
		}
		if (ScoreExp >= 6220000f && level < 71) {
			level = 71;
			plv1.LevelupEffect1 ();
			lv71 = false;
		}
		if (ScoreExp >= 6320000f && level < 72) {
			level = 72;
			plv1.LevelupEffect1 ();
			lv72 = false;
		}
		if (ScoreExp >= 6420000f && level < 73) {
			level = 73;
			plv1.LevelupEffect1 ();
			lv73 = false;
		}
		if (ScoreExp >= 6520000f && level < 74) {
			level = 74;
			plv1.LevelupEffect1 ();
			lv74 = false;
		}
		if (ScoreExp >= 6620000f && level < 75) {
			level = 75;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv75 = false;
		}
		if (ScoreExp >= 6720000f && level < 76) {
			level = 76;
			plv1.LevelupEffect1 ();
			lv76 = false;
		}
		if (ScoreExp >= 6820000f && level < 77) {
			level = 77;
			plv1.LevelupEffect1 ();
			lv77 = false;
		}
		if (ScoreExp >= 6920000f && level < 78) {
			level = 78;
			plv1.LevelupEffect1 ();
			lv78 = false;
		}
		if (ScoreExp >= 7020000f && level < 79) {
			level = 79;
			plv1.LevelupEffect1 ();
			lv79 = false;
		}
		if (ScoreExp >= 7120000f && level < 80) {
			level = 80;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv80 = false;
		}
		if (ScoreExp >= 7220000f && level < 81) {
			level = 81;
			plv1.LevelupEffect1 ();
			lv81 = false;
		}
		if (ScoreExp >= 7320000f && level < 82) {
			level = 82;
			plv1.LevelupEffect1 ();
			lv82 = false;
		}
		if (ScoreExp >= 7420000f && level < 83) {
			level = 83;
			plv1.LevelupEffect1 ();
			lv83 = false;
		}
		if (ScoreExp >= 7520000f && level < 84) {
			level = 84;
			plv1.LevelupEffect1 ();
			lv84 = false;
		}
		if (ScoreExp >= 7620000f && level < 85) {
			level = 85;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv85 = false;
		}
		if (ScoreExp >= 7720000f && level < 86) {
			level = 86;
			plv1.LevelupEffect1 ();
			lv86 = false;
		}
		if (ScoreExp >= 7820000f && level < 87) {
			level = 87;
			plv1.LevelupEffect1 ();
			lv87 = false;
		}
		if (ScoreExp >= 7920000f && level < 88) {
			level = 88;
			plv1.LevelupEffect1 ();
			lv88 = false;
		}
		if (ScoreExp >= 8020000f && level < 89) {
			level = 89;
			plv1.LevelupEffect1 ();
			lv89 = false;
		}
		if (ScoreExp >= 8120000f && level < 90) {
			level = 90;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv90 = false;
		}
		if (ScoreExp >= 8220000f && level < 91) {
			level = 91;
			plv1.LevelupEffect1 ();
			lv91 = false;
		}
		if (ScoreExp >= 8320000f && level < 92) {
			level = 92;
			plv1.LevelupEffect1 ();
			lv92 = false;
		}
		if (ScoreExp >= 8420000f && level < 93) {
			level = 93;
			plv1.LevelupEffect1 ();
			lv93 = false;
		}
		if (ScoreExp >= 8520000f && level < 94) {
			level = 94;
			plv1.LevelupEffect1 ();
			lv94 = false;
		}
		if (ScoreExp >= 8620000f && level < 95) {
			level = 95;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv95 = false;
		}
		// Level 96 is the only level above 95 without the second banner.
		if (ScoreExp >= 8720000f && level < 96) {
			level = 96;
			plv1.LevelupEffect1 ();
			lv96 = false;
		}
		if (ScoreExp >= 8820000f && level < 97) {
			level = 97;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv97 = false;
		}
		if (ScoreExp >= 8920000f && level < 98) {
			level = 98;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv98 = false;
		}
		// Level 99 is the cap. Once it is reached, no condition in this method can hold again, so
		// further experience only grows ScoreExp and repeats the LevelCheck calls and the label
		// update.
		if (ScoreExp >= 9020000f && level < 99) {
			level = 99;
			plv1.LevelupEffect1 ();
			plv2.LevelupEffect2 ();
			lv99 = false;
		}

		//体力のレベルに合わせた増減を測る
		eh.LevelCheck1(level);
		// Together with LevelCheck1 above, these calls run every time, even when amount is zero or
		// no threshold was crossed. They come after the threshold checks, so each component sees
		// the level just reached.
		ih.LevelCheck2(level);
		dih.LevelCheck3(level);
		beh.LevelCheck4(level);
		eeh.LevelCheck5(level);

        //スコアの表示の文字を決める
        levelLabel.text = "Lv." + level;
    }

	/// <summary>
	/// Static accessor for the shared level, usable without a reference to the manager; it reads
	/// the same field that ExpScore and LevelReset write.
	/// </summary>
	public static int getLevel(){
		return level;
	}

	//復活　レベル初期化
    public void LevelReset()
	{
		// Resets level and experience, so the thresholds raise the level again, banners and all.
		level = 1;
		// The total must be cleared as well, because with the old total kept, the next ExpScore
		// would climb straight back through every threshold already reached. Neither the label nor
		// the health components are told here; they keep the old level until the next ExpScore
		// call.
		ScoreExp = 0f;
	}
}
