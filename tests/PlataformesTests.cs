/*
 * Plays the platform levels: camera travel before control, walking, jumping and climbing, the
 * thrower's throws, score, lives, immunity, the win zone, pause and end screens, and the
 * achievements sent at set counts and times. Some tests call the controllers directly after a 0.1
 * second start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlataformesTests
{
	/// <summary>
	/// Returns what follows camp= in the first space-separated token that starts with it, for
	/// example "12" from "size=12". First throws if no token has that field.
	/// </summary>
	static string Camp(string linia, string camp)
	{
		return linia.Split(' ').First(p => p.StartsWith(camp + "=")).Substring(camp.Length + 1);
	}

	[Fact]
	public void TheLevelStartsAfterTheCameraTravel()
	{
		var sortida = Joc.Juga(@"
load ingame_1
show vides3
show uniPunts
show cam
hold LeftArrow
wait 4.3
show cam
wait 2
show protagonista
wait 0.3
show cam
wait 2.5
show secUniTemps
show protagonista");
		Assert.Contains("sprite=guante_con", Joc.Mostres(sortida, "vides3")[0]);
		Assert.Contains("sprite=0_R", Joc.Mostres(sortida, "uniPunts")[0]);
		var cam = Joc.Mostres(sortida, "cam");
		// The camera starts at size 12, is part-way to 7 at 4.3 seconds and reaches 7 with
		// following on at 6.6 seconds. The held left arrow leaves the hero at 0,-36,0 at 6.3
		// seconds.
		Assert.Equal("12", Camp(cam[0], "size"));
		Assert.InRange(float.Parse(Camp(cam[1], "size")), 11f, 11.9f);
		Assert.Equal("7", Camp(cam[2], "size"));
		Assert.Contains("camFollow.enabled=true", cam[2]);
		var heroi = Joc.Mostres(sortida, "protagonista");
		Assert.Equal("0,-36,0", Camp(heroi[0], "pos"));
		Assert.Equal("2", Camp(Joc.Mostres(sortida, "secUniTemps")[0], "sprite"));
		// After 2.5 more seconds the level clock reads 2 and the hero has moved left to x -13.7.
		Assert.StartsWith("-13.7", Camp(heroi[1], "pos"));
	}

	[Fact]
	public void TheHeroWalksClimbsAndJumps()
	{
		var sortida = Joc.Juga(@"
load ingame_1
wait 7
hold RightArrow
wait 3
release RightArrow
show protagonista
show cam
touch protagonista plataforma_00
press Space
wait 0.2
press Space
show protagonista
trigger protagonista plataforma_00
show protagonista
hold LeftArrow
wait 1.5
release LeftArrow
trigger protagonista escala
hold UpArrow
wait 1.3
release UpArrow
untrigger protagonista escala
show camPx
trigger protagonista escala
hold DownArrow
wait 1.3
release DownArrow
untrigger protagonista escala
show gameController");
		var heroi = Joc.Mostres(sortida, "protagonista");
		// Three seconds of right arrow after a 7-second wait take the hero to x 14, facing 90
		// degrees, with the camera trailing at x 6.699996 and z -10.
		Assert.Contains("pos=14,-36,0 rot=0,90,0", heroi[0]);
		Assert.Equal("6.699996,-36,-10", Camp(Joc.Mostres(sortida, "cam")[0], "pos"));
		// The second Space comes while the hero is in the air, so SALTA prints once. Landing on
		// plataforma_00 clears the trigger flag and saltant, while the force field keeps 0,550,0.
		Assert.Single(sortida.Split('\n'), l => l.StartsWith("SALTA"));
		Assert.Contains("isTrigger=true force=0,550,0 perso_controller.saltant=true", heroi[1]);
		Assert.Contains("isTrigger=false force=0,550,0 perso_controller.saltant=false", heroi[2]);
		// Climbing raises camPx to y -34 with pujantCam set, and the trip back down adds no climb,
		// so the count stays 1.
		Assert.Contains("camFollow_px.pujantCam=true", Joc.Mostres(sortida, "camPx")[0]);
		Assert.StartsWith("0,-34.", Camp(Joc.Mostres(sortida, "camPx")[0], "pos"));
		Assert.Contains("gameControl.escalesPujades=1 ", Joc.Mostres(sortida, "gameController")[0]);
	}

	[Fact]
	public void ClimbsCountFromThreeUnitsAndUnlockAtEightAndTwelve()
	{
		Joc.Juga("load ingame_1\nwait 0.1");
		var heroi = GameObject.Find("protagonista").GetComponent<perso_controller>();
		var control = GameObject.Find("gameController").GetComponent<gameControl>();
		// A stay of 2.99 units between iniciDinsEscala and FiDinsEscala counts nothing, while 3
		// counts. Twelve counted climbs unlock sin_mirar_abajo at 8 and el_escalador at 12, with
		// no other stat line. Carriage returns are removed so the multi-line match holds with
		// either line ending.
		heroi.iniciDinsEscala = 0;
		heroi.FiDinsEscala = 2.99;
		heroi.comprovarEscalaPujada();
		Assert.Equal(0, control.escalesPujades);
		heroi.FiDinsEscala = 3;
		var sortida = Joc.Captura(() => { for (int i = 0; i < 12; i++) heroi.comprovarEscalaPujada(); });
		Assert.Equal(12, control.escalesPujades);
		Assert.Contains("ESCALA PUJADA 8\n[MiniJuegos] stat unlock_sin_mirar_abajo 1\n", sortida.Replace("\r", ""));
		Assert.Contains("ESCALA PUJADA 12\n[MiniJuegos] stat unlock_el_escalador 1\n", sortida.Replace("\r", ""));
		Assert.Equal(2, sortida.Split('\n').Count(l => l.StartsWith("[MiniJuegos]")));
	}

	static int Tirs(string sortida, string fins)
	{
		// Counts VOLUM HOP lines before the first occurrence of fins, leaving out PREPARTIDA ones.
		// If fins is absent, IndexOf gives -1 and Substring throws.
		return sortida.Substring(0, sortida.IndexOf(fins)).Split('\n').Count(l => l.StartsWith("VOLUM HOP ") && !l.Contains("PREPARTIDA"));
	}

	[Fact]
	public void MaloteThrowsInCyclesOfThree()
	{
		var sortida = Joc.Juga(@"
load ingame_1
wait 0.6
show prop
show hop_snd
wait 7.2
show malote
wait 6
show objectesTirats
wait 0.6
show hop_snd
trigger prop controlladorDestroy
show prop
trigger prop foratEscala
trigger prop foratEscala
trigger prop foratEscala
trigger prop foratEscala
trigger prop foratEscala
trigger prop foratEscala
show prop");
		// At 0.6 seconds the first prop waits at -5.5,-28.5 with force 800,200,0 and hop_snd at
		// 0.25. Three throws are done by 7.8 seconds and no more by 13.8, and all three props sit
		// under objectesTirats.
		Assert.Contains("pos=-5.5,-28.5,0 rot=0,0,0 scale=1,1,1 isTrigger=false force=800,200,0", Joc.Mostres(sortida, "prop")[0]);
		Assert.Contains("volume=0.25 ", Joc.Mostres(sortida, "hop_snd")[0]);
		Assert.Equal(3, Tirs(sortida, "[show] malote"));
		Assert.Equal(3, Tirs(sortida, "[show] objectesTirats"));
		Assert.Contains("volume=0.25800002 ", Joc.Mostres(sortida, "hop_snd")[1]);
		var tirats = GameObject.Find("objectesTirats").transform.Cast<Transform>();
		Assert.Equal(3, tirats.Count(t => t.name == "prop"));
		// After controlladorDestroy the prop is still not a trigger; after six foratEscala
		// triggers it is one.
		Assert.Contains("isTrigger=false", Joc.Mostres(sortida, "prop")[1]);
		Assert.Contains("isTrigger=true", Joc.Mostres(sortida, "prop")[2]);
	}

	[Fact]
	public void JumpsBonusesAndImmunityScore()
	{
		var sortida = Joc.Juga(@"
load ingame_1
wait 7
touch protagonista plataforma_00
press Space
trigger colliderSalt prop
show uniPunts
show decPunts
trigger protagonista bonus50
show decPunts
trigger protagonista bonusEnergy
show halo_obj
touch protagonista prop
show prop
show centPunts
show decPunts
show uniPunts
wait 15.5
show protagonista
wait 0.5
show protagonista
show halo_obj
show bonus50");
		// The ball jumped through colliderSalt gives 20 and bonus50 raises that to 70. With the
		// bonusEnergy halo on, touching the prop sends it off with z force -2000 without a death,
		// and the digits then read 95, 25 more than 70.
		Assert.Contains("sprite=0_R", Joc.Mostres(sortida, "uniPunts")[0]);
		Assert.Contains("sprite=2_R", Joc.Mostres(sortida, "decPunts")[0]);
		Assert.Contains("sprite=7_R", Joc.Mostres(sortida, "decPunts")[1]);
		Assert.Contains("halo_obj active=true", Joc.Mostres(sortida, "halo_obj")[0]);
		Assert.Contains("force=800,200,-2000", Joc.Mostres(sortida, "prop")[0]);
		Assert.Contains("sprite=0_R", Joc.Mostres(sortida, "centPunts")[0]);
		Assert.Contains("sprite=9_R", Joc.Mostres(sortida, "decPunts")[2]);
		Assert.Contains("sprite=5_R", Joc.Mostres(sortida, "uniPunts")[1]);
		Assert.DoesNotContain("teHanMatado", sortida);
		// Immunity still holds 15.5 seconds after the pickup and is gone, with its halo, by 16.
		// The collected bonus50 no longer exists, so its show prints an error line and Mostres
		// returns nothing.
		Assert.Contains("perso_controller.inmune=true", Joc.Mostres(sortida, "protagonista")[0]);
		Assert.Contains("perso_controller.inmune=false", Joc.Mostres(sortida, "protagonista")[1]);
		Assert.Contains("halo_obj active=false", Joc.Mostres(sortida, "halo_obj")[1]);
		Assert.Empty(Joc.Mostres(sortida, "bonus50"));
	}

	[Fact]
	public void BallAndImmunityAchievementsComeAtTheirCounts()
	{
		Joc.Juga("load ingame_1\nwait 0.1");
		var control = GameObject.Find("gameController").GetComponent<gameControl>();
		// Twelve jumped balls give the three ball achievements in this order, and the second
		// immunity pickup, not the first, unlocks superescudo.
		var sortida = Joc.Captura(() => { for (int i = 0; i < 12; i++) control.bolaSaltada(); });
		Assert.Equal(new[] { "unlock_el_saltimbanqui 1", "unlock_el_acrobata 1", "unlock_despegando 1" }, sortida.Split('\n').Where(l => l.StartsWith("[MiniJuegos] stat ")).Select(l => l.Substring(18).Trim()));
		Assert.DoesNotContain("unlock_superescudo", Joc.Captura(() => control.sumaBonusInmunitat()));
		Assert.Contains("[MiniJuegos] stat unlock_superescudo 1", Joc.Captura(() => control.sumaBonusInmunitat()));
	}

	[Fact]
	public void EachHitTakesALifeUntilTheGameIsLost()
	{
		// Each prop hit costs a life: vides3 empties, the hero falls with a 0,600,0 force, and by
		// 1.05 seconds Main holds vida 2 and a time over 1. The third hit leads to EndBad with
		// vida 0, which shows volverJugar_bt but not repetirEnd_bt and has no toNextIngame_bt or
		// cartela_Winner.
		var sortida = Joc.Juga(@"
load ingame_1
wait 7
touch protagonista prop
show vides3
show protagonista
wait 1.05
show Main
wait 1.5
wait 7
touch protagonista prop
wait 2.6
wait 7
touch protagonista prop
wait 2.6
show Main
show repetirEnd_bt
show volverJugar_bt
show toNextIngame_bt
show cartela_Winner");
		Assert.Contains("sprite=guante_sin", Joc.Mostres(sortida, "vides3")[0]);
		Assert.Contains("rot=0,180,0 scale=1,1,1 clip=caiguda isTrigger=true force=0,600,0", Joc.Mostres(sortida, "protagonista")[0]);
		var main = Joc.Mostres(sortida, "Main");
		Assert.Contains("MainControl.vida=2 ", main[0]);
		Assert.Contains("MainControl.timePartida=1.", main[0]);
		Assert.EndsWith("ingame_1 ingame_1 ingame_1 EndBad", Joc.Escenes(sortida));
		Assert.Contains("MainControl.vida=0 ", main[1]);
		Assert.Contains("MainControl.jocPerdut=true", main[1]);
		Assert.Contains("HAS PERDUT", sortida);
		Assert.Contains("repetirEnd_bt active=false", Joc.Mostres(sortida, "repetirEnd_bt")[0]);
		Assert.Contains("volverJugar_bt active=true", Joc.Mostres(sortida, "volverJugar_bt")[0]);
		Assert.Contains("[error] no object toNextIngame_bt", sortida);
		Assert.Contains("[error] no object cartela_Winner", sortida);
	}

	[Fact]
	public void TheWinZoneEndsTheLevel()
	{
		var sortida = Joc.Juga(@"
load ingame_1
wait 7
trigger protagonista bonus50
trigger protagonista zonaWin
show protagonista
wait 3
show malote
show malote_cyvarex
show cyvarex_bonus
show Main
wait 2.1");
		// The win zone plays celebration, stops the thrower and shows malote_cyvarex. It stores 50
		// points and a time between 0.4 and 0.6 as the first entries, sends la_gacela among three
		// achievements, and loads EndGood while jocPassat stays false.
		Assert.Contains("clip=celebration", Joc.Mostres(sortida, "protagonista")[0]);
		Assert.Contains("malote_controller.prouTirs=true", Joc.Mostres(sortida, "malote")[0]);
		Assert.Contains("malote_cyvarex active=true", Joc.Mostres(sortida, "malote_cyvarex")[0]);
		Assert.Contains("cyvarex_bonus active=false", Joc.Mostres(sortida, "cyvarex_bonus")[0]);
		Assert.Contains("MainControl.points=50 ", Joc.Mostres(sortida, "Main")[0]);
		var main = GameObject.Find("Main").GetComponent<MainControl>();
		Assert.Equal(50.0, main.ArrPoints[0]);
		Assert.InRange((double)main.ArrTempsPartida[0], 0.4, 0.6);
		foreach (var logro in new[] { "unlock_ya_falta_menos", "unlock_vivo_y_coleando", "unlock_la_gacela" })
		{
			Assert.Contains("[MiniJuegos] stat " + logro + " 1", sortida);
		}
		Assert.EndsWith("ingame_1 EndGood", Joc.Escenes(sortida));
		Assert.False(main.jocPassat);
	}

	[Fact]
	public void ThePauseMenuStopsTimeAndRoutesItsButtons()
	{
		var sortida = Joc.Juga(@"
load ingame_1
wait 7
click pause_sp
show cam
show ingame_Ui_menu
wait 2
show secUniTemps
click tornar_ingame
show cam
show pause_Ui
show secUniTemps
click pause_sp
click instrus_ingame
show instruccions
click atrasinstrus_ingame
show instru_1
show ingame_Ui_menu
click volverMenu_ingame
show seguro_Ui
click no_sp
show ingame_Ui_menu
click volverMenu_ingame
click si_sp");
		Assert.Contains("BlurEffect.enabled=true", Joc.Mostres(sortida, "cam")[0]);
		Assert.Contains("ingame_Ui_menu active=true", Joc.Mostres(sortida, "ingame_Ui_menu")[0]);
		var temps = Joc.Mostres(sortida, "secUniTemps");
		// secUniTemps shows the same sprite before and after two paused seconds, so the level
		// clock stands still during pause.
		Assert.Equal(Camp(temps[0], "sprite"), Camp(temps[1], "sprite"));
		Assert.Contains("BlurEffect.enabled=false", Joc.Mostres(sortida, "cam")[1]);
		Assert.Contains("pause_Ui active=true", Joc.Mostres(sortida, "pause_Ui")[0]);
		Assert.Contains("instruccions active=true", Joc.Mostres(sortida, "instruccions")[0]);
		Assert.Contains("instru_1 active=true", Joc.Mostres(sortida, "instru_1")[0]);
		// Back from the instructions the pause menu shows again, no on the confirmation returns to
		// it too, and si leads to Menu_00 with the time scale back at 1.
		Assert.Contains("ingame_Ui_menu active=true", Joc.Mostres(sortida, "ingame_Ui_menu")[1]);
		Assert.Contains("seguro_Ui active=true", Joc.Mostres(sortida, "seguro_Ui")[0]);
		Assert.Contains("ingame_Ui_menu active=true", Joc.Mostres(sortida, "ingame_Ui_menu")[2]);
		Assert.EndsWith("ingame_1 Menu_00", Joc.Escenes(sortida));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EndScreensShowTheLevelAndTheWholeGame()
	{
		var sortida = Joc.Juga(@"
load ingame_1
wait 7
trigger protagonista bonus50
wait 65
trigger protagonista zonaWin
wait 5.1
show PuntsDec
show PuntsUni
show MinUni
show secDec
show secUni
show volverJugar_bt
show toNextIngame_bt
click toNextIngame_bt
trigger protagonista zonaWin
wait 5.1
click toNextIngame_bt
wait 7
trigger protagonista bonusEnergy
trigger protagonista zonaWin
wait 5.1
show cartela_Winner
show cartela_cont
show PuntsDec
show toNextIngame_bt");
		// After 65 seconds the first EndGood reads 50 points and a time of 1, 0, 5 on its minute
		// and second digits, and offers next but not replay. Passing the third level ends the
		// game: cartela_Winner replaces cartela_cont, next is hidden, and the printed totals are
		// 70 points and 6.
		Assert.Contains("sprite=5_big", Joc.Mostres(sortida, "PuntsDec")[0]);
		Assert.Contains("sprite=0_big", Joc.Mostres(sortida, "PuntsUni")[0]);
		Assert.Contains("sprite=1_big", Joc.Mostres(sortida, "MinUni")[0]);
		Assert.Contains("sprite=0_big", Joc.Mostres(sortida, "secDec")[0]);
		Assert.Contains("sprite=5_big", Joc.Mostres(sortida, "secUni")[0]);
		Assert.Contains("volverJugar_bt active=false", Joc.Mostres(sortida, "volverJugar_bt")[0]);
		Assert.Contains("toNextIngame_bt active=true", Joc.Mostres(sortida, "toNextIngame_bt")[0]);
		Assert.EndsWith("ingame_1 EndGood ingame_2 EndGood ingame_3 EndGood", Joc.Escenes(sortida));
		Assert.Contains("JOC PASSAT", sortida);
		Assert.Contains("cartela_Winner active=true", Joc.Mostres(sortida, "cartela_Winner")[0]);
		Assert.Contains("cartela_cont active=false", Joc.Mostres(sortida, "cartela_cont")[0]);
		Assert.Contains("sprite=2_big", Joc.Mostres(sortida, "PuntsDec")[1]);
		Assert.Contains("toNextIngame_bt active=false", Joc.Mostres(sortida, "toNextIngame_bt")[1]);
		Assert.Contains("HAS PASSAT EL JOC AMB PuntsTotal 70 tempsTotal 6", sortida);
	}

	[Fact]
	public void BonusesSpinEveryFrame()
	{
		var sortida = Joc.Juga("load ingame_1\nwait 0.1\nshow bonus50\nshow bonus50");
		// Between the two shows the bonus turns from 10 to 12 degrees on y.
		Assert.Contains("rot=0,10,0", Joc.Mostres(sortida, "bonus50")[0]);
		Assert.Contains("rot=0,12,0", Joc.Mostres(sortida, "bonus50")[1]);
	}

	static string[] Sprites(params string[] noms)
	{
		// An id that was never handed out reads as an empty name.
		return noms.Select(n => GameObject.Find(n).GetComponent<tk2dSprite>().spriteName).ToArray();
	}

	[Fact]
	public void PointsShowAsThreeDigits()
	{
		Joc.Juga("load ingame_1\nwait 0.1");
		var punts = GameObject.Find("gameController").GetComponent<PointsControl>();
		// The digits fill hundreds, tens and units with leading zeros. 1000 leaves the 347 display
		// unchanged, so four-digit values are not drawn.
		foreach (var (n, digits) in new[] { (0, "0_R 0_R 0_R"), (5, "0_R 0_R 5_R"), (47, "0_R 4_R 7_R"), (347, "3_R 4_R 7_R"), (1000, "3_R 4_R 7_R") })
		{
			punts.gestioPunts(n);
			Assert.Equal(digits, string.Join(" ", Sprites("centPunts", "decPunts", "uniPunts")));
		}
	}

	[Theory]
	[InlineData(0, "guante_sin guante_sin guante_sin")]
	[InlineData(1, "guante_con guante_sin guante_sin")]
	[InlineData(2, "guante_con guante_con guante_sin")]
	[InlineData(3, "guante_con guante_con guante_con")]
	public void LivesShowAsGloves(int vides, string guants)
	{
		Joc.Juga("load ingame_1\nwait 0.1");
		GameObject.Find("gameController").GetComponent<PointsControl>().gestioVides(vides);
		// Gloves fill from vides1 onward, one per life.
		Assert.Equal(guants, string.Join(" ", Sprites("vides1", "vides2", "vides3")));
	}

	[Theory]
	[InlineData(1, 50, 0, "unlock_la_gacela")]
	[InlineData(1, 50.5, 0, null)]
	[InlineData(2, 60, 0, "unlock_de_record")]
	[InlineData(2, 60.5, 0, null)]
	[InlineData(3, 40, 140, "unlock_el_hombre_trueno")]
	[InlineData(3, 40, 140.5, null)]
	public void TimeAchievementsHaveTheirLimits(int pantalla, double temps, double abans, string logro)
	{
		Joc.Juga("load ingame_1\nwait 0.1");
		var control = GameObject.Find("gameController").GetComponent<gameControl>();
		var main = GameObject.Find("Main").GetComponent<MainControl>();
		main.ArrTempsPartida[0] = abans;
		main.ArrTempsPartida[1] = temps;
		control.pantallaQueEstem = pantalla;
		control.tempsPartida = temps;
		var stats = Joc.Captura(control.logrosTemps).Split('\n').Where(l => l.StartsWith("[MiniJuegos]"));
		Assert.Equal(logro == null ? new string[0] : new[] { "[MiniJuegos] stat " + logro + " 1" }, stats.Select(l => l.Trim()));
	}
}
