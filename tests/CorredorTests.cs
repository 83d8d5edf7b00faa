/*
 * Plays the Ingame runner level through scripted plays and checks the field layout, per-level
 * settings, gloves and tackles, the end menus and what is saved. Most checks read an object's show
 * lines by position through Joc.Mostres, so adding or removing a show command for an object shifts
 * the index that every later assertion on it uses.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CorredorTests
{
	[Fact]
	public void TheRunnerRunsPicksGlovesBreaksThroughAndScores()
	{
		var sortida = Joc.Juga(@"
load Ingame
show guante1
show pause_Ui
wait 10
show caracter_cont
hold LeftArrow
release LeftArrow
show caracter_cont
hold RightArrow
release RightArrow
show barraVerda
show numUnits
show correr_snd
trigger caracter_cont bonus
show guante2
touch caracter_cont cos
show guante1
trigger caracter_cont vista
wait 5.1
show malo
trigger caracter_cont touchdown
wait 1.1
show caracter_cont
show menuGood
click siguienteGood_bt
show Main");
		Assert.Contains("sprite=guante_con", Joc.Mostres(sortida, "guante1")[0]);
		Assert.Contains("pause_Ui active=true", Joc.Mostres(sortida, "pause_Ui")[0]);
		Assert.Contains("pos=0,0,70", Joc.Mostres(sortida, "caracter_cont")[0]);
		Assert.Contains("pos=-0.1,0,", Joc.Mostres(sortida, "caracter_cont")[1]);
		Assert.Contains("scale=0.077", Joc.Mostres(sortida, "barraVerda")[0]);
		Assert.Contains("sprite=7", Joc.Mostres(sortida, "numUnits")[0]);
		Assert.Contains("playing=true", Joc.Mostres(sortida, "correr_snd")[0]);
		Assert.Contains("sprite=guante_con", Joc.Mostres(sortida, "guante2")[0]);
		// The tackle on cos while gloves are held unlocks el_muro, and guante1's second show line
		// has lost its glove.
		Assert.Contains("[MiniJuegos] stat unlock_el_muro 1", sortida);
		Assert.Contains("sprite=guante_sin", Joc.Mostres(sortida, "guante1")[1]);
		Assert.Contains("pos=0,0,895", Joc.Mostres(sortida, "malo")[0]);
		Assert.Contains("caracter_scr.paused=true", Joc.Mostres(sortida, "caracter_cont")[2]);
		Assert.Contains("pos=0,-350,0", Joc.Mostres(sortida, "menuGood")[0]);
		// The bonus pickup earlier in the run rules out the no-help achievement, while finishing
		// still unlocks gran_debut and records two passed screens.
		Assert.DoesNotContain("unlock_sin_ayudas", sortida);
		Assert.Contains("[MiniJuegos] stat unlock_gran_debut 1", sortida);
		Assert.Contains("[GA] PartidaPasada:1", sortida);
		Assert.Equal(0, PlayerPrefs.values["juegoPasado"]);
		Assert.Equal(2, PlayerPrefs.values["pantallesPassades"]);
		Assert.Contains("MainControl.pantallesPassades=2 MainControl.pantallaActual=2 ", Joc.Mostres(sortida, "Main")[0]);
		// The good menu's next button leads to the versus scene.
		Assert.EndsWith("Ingame versus", Joc.Escenes(sortida));
	}

	[Fact]
	public void TheFieldHasRowsWithHolesGlovesAndTheTouchdown()
	{
		Joc.Juga("load Ingame\nwait 0.1");
		var clons = GameObject.Find("scenario").transform.Cast<Transform>().ToList();
		// Each of the five modules spans 1790 units of z, with its hole row halfway at modul *
		// 1790 + 895 (module 2: 3580 + 895 = 4475). Each row holds two to five malo clones, and
		// each module has five bonus clones within its bounds, ends included.
		for (int modul = 0; modul < 5; modul++)
		{
			var fila = clons.Count(t => t.name == "malo" && t.position.z == modul * 1790 + 895);
			Assert.InRange(fila, 2, 5);
			Assert.Equal(5, clons.Count(t => t.name == "bonus" && t.position.z >= modul * 1790 && t.position.z <= modul * 1790 + 1790));
		}
		// Exactly one touchdown, at z 9120, past the modules' end at 5 * 1790 = 8950.
		Assert.Equal(9120, clons.Single(t => t.name == "touchdown").position.z);
	}

	/// <summary>
	/// Levels 1 and 9 each set their own hole counts and speeds, while 0 and 10 leave every value
	/// at 0.
	/// </summary>
	[Theory]
	[InlineData(1, 5, 5, 2, 70, 5)]
	[InlineData(9, 2, 2, 1, 100, 3)]
	[InlineData(0, 0, 0, 0, 0, 0)]
	[InlineData(10, 0, 0, 0, 0, 0)]
	public void EachLevelHasItsSettings(int nivell, double bonusZona, double maxim, double minim, double velocitat, double velTemps)
	{
		Joc.Juga("load Ingame\nwait 0.1");
		GameObject.Find("gameController").GetComponent<control_script>().gestionarNivells(nivell);
		var escenari = GameObject.Find("scenario").GetComponent<scenario_Constructor>();
		var corredor = GameObject.Find("caracter_cont").GetComponent<caracter_scr>();
		Assert.Equal(new[] { bonusZona, maxim, minim, velocitat, velTemps }, new[] { escenari.numBonusZona, escenari.maximForatsFila, escenari.minimForatsFila, corredor.velocitat, corredor.velTempsRivals });
	}

	[Fact]
	public void GlovesStopAtTwoAndAnyPickupLosesTheNoHelpAchievement()
	{
		Joc.Juga("load Ingame\nwait 0.1");
		var control = GameObject.Find("gameController").GetComponent<control_script>();
		// Two pickups give a count of 2, and afterwards logroSinAyuda prints nothing, so the
		// no-help achievement is not sent.
		control.setBonus();
		control.setBonus();
		Assert.Equal(2, control.getBonus());
		Assert.Equal("", Joc.Captura(control.logroSinAyuda));
	}

	[Fact]
	public void ATackleWithoutAGloveEndsInTheLostMenu()
	{
		var sortida = Joc.Juga(@"
load Ingame
wait 0.1
touch caracter_cont cos
touch caracter_cont cos
show correr_snd
wait 0.9
show menuBad
wait 1.2
show menuBad
show caracter_cont");
		// Assert.Single fails on zero or several matches, so two glove-less tackles unlock el_muro
		// exactly once.
		Assert.Single(sortida.Split('\n'), l => l.StartsWith("[MiniJuegos] stat unlock_el_muro"));
		Assert.Contains("playing=false", Joc.Mostres(sortida, "correr_snd")[0]);
		Assert.Contains("pos=0,400,0", Joc.Mostres(sortida, "menuBad")[0]);
		Assert.Contains("pos=0,-350,0", Joc.Mostres(sortida, "menuBad")[1]);
		Assert.Contains("caracter_scr.paused=true", Joc.Mostres(sortida, "caracter_cont")[0]);
		Assert.DoesNotContain("PartidaPasada", sortida);
	}

	[Fact]
	public void TheLastLevelEndsTheGame()
	{
		// Two next clicks from EndGood make this Ingame run the last level: its touchdown unlocks
		// tres_de_tres, marks the game passed and saves three screens.
		var sortida = Joc.Juga(@"
load EndGood
click toNextIngame_bt
load EndGood
click toNextIngame_bt
load Ingame
wait 0.1
trigger caracter_cont touchdown
wait 1.1
show menuBad
show menuGood
click menuBad_bt");
		Assert.Contains("[MiniJuegos] stat unlock_tres_de_tres 1", sortida);
		// On the last level menuBad slides to y -350 while menuGood stays at y 400, and menuBad_bt
		// leads to Menu_02.
		Assert.Contains("pos=0,-350,0", Joc.Mostres(sortida, "menuBad")[0]);
		Assert.Contains("pos=0,400,0", Joc.Mostres(sortida, "menuGood")[0]);
		Assert.Equal(1, PlayerPrefs.values["juegoPasado"]);
		Assert.Equal(3, PlayerPrefs.values["pantallesPassades"]);
		Assert.EndsWith("Ingame Menu_02", Joc.Escenes(sortida));
	}

	[Fact]
	public void ThePauseMenuStopsTheRunAndItsSounds()
	{
		var sortida = Joc.Juga(@"
load Ingame
wait 0.1
click pause_sp
show cam
show correr_snd
wait 1
show caracter_cont
click instrus_ingame
show instruccions
click atrasinstrus_ingame
show instruccions
click tornar_ingame
show correr_snd
show cam
wait 1
show caracter_cont
click pause_sp
click volverMenu_ingame
click si_sp");
		Assert.Contains("BlurEffect.enabled=true", Joc.Mostres(sortida, "cam")[0]);
		Assert.Contains("playing=false", Joc.Mostres(sortida, "correr_snd")[0]);
		// The trailing space pins the whole value, because show fields are space-separated: z 7
		// passes, but 70 or 7.5 would not.
		Assert.Contains("pos=0,0,7 ", Joc.Mostres(sortida, "caracter_cont")[0]);
		Assert.Contains("instruccions active=true", Joc.Mostres(sortida, "instruccions")[0]);
		Assert.Contains("instruccions active=false", Joc.Mostres(sortida, "instruccions")[1]);
		Assert.Contains("playing=true", Joc.Mostres(sortida, "correr_snd")[1]);
		Assert.Contains("BlurEffect.enabled=false", Joc.Mostres(sortida, "cam")[1]);
		Assert.Contains("caracter_scr.paused=false", Joc.Mostres(sortida, "caracter_cont")[1]);
		Assert.EndsWith("Ingame Menu_02", Joc.Escenes(sortida));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheEndMenusReplayOrLeave()
	{
		// Both replay buttons reload Ingame at screen 1, and the good menu's menu button leads to
		// Menu_02.
		var sortida = Joc.Juga(@"
load Ingame
wait 0.1
trigger caracter_cont touchdown
wait 1.1
click repetirGood_bt
show Main
wait 0.1
click repetirBad_bt
wait 0.1
trigger caracter_cont touchdown
wait 1.1
click menuGood_bt");
		Assert.Contains("MainControl.pantallaActual=1 ", Joc.Mostres(sortida, "Main")[0]);
		Assert.EndsWith("Ingame Ingame Ingame Menu_02", Joc.Escenes(sortida));
	}
}
