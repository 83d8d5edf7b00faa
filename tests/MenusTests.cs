/*
 * Drives the menu scenes through scripted plays: the scene each button loads, the reset when a new
 * game starts, hover and click looks and sounds, options, team and pants choices, the versus timer
 * and the looping instructions. Button looks are checked against Boto, a full default show line.
 */
using UnityEngine;
using Xunit;

public class MenusTests
{
	/// <summary>
	/// Filled with an object name and a sprite name. The trailing space ends the sprite field, so
	/// bt_out does not also match bt_outClicked.
	/// </summary>
	const string Boto = "[show] {0} active=true pos=0,0,0 rot=0,0,0 scale=1,1,1 sprite={1} ";

	[Fact]
	public void EachMenuButtonLoadsItsScene()
	{
		var sortida = Joc.Juga(@"
click instrucciones_bt
click atrasInstrus_bt
click continuar_bt
click atras_bt
click continuar_bt
click continuarSelect_bt
click saltar_bt
load EndGood
click repetirEnd_bt
load EndGood
click toNextIngame_bt
load EndGood
click toNextIngame_bt
trigger protagonista zonaWin
wait 5.2
click volverJugar_bt
show Main
load EndGood
click volverMenu_bt
show Main");
		// repetirEnd_bt replays the same level, next clicks climb from ingame_1 to ingame_3, the
		// win zone there returns to EndGood after 5.2 seconds, and volverJugar_bt restarts at
		// ingame_1.
		Assert.Equal("Inicio Menu_00 Instrucciones Menu_00 Menu_01 Menu_00 Menu_01 versus ingame_1 EndGood ingame_1 EndGood ingame_2 EndGood ingame_3 EndGood ingame_1 EndGood Menu_00", Joc.Escenes(sortida));
		var main = Joc.Mostres(sortida, "Main");
		Assert.Contains("MainControl.vida=3 MainControl.pantallesPassades=0 MainControl.pantallaActual=1 ", main[0]);
		Assert.Contains("MainControl.jocPassat=false", main[0]);
		Assert.Contains("MainControl.pantallaActual=1 ", main[1]);
		var control = GameObject.Find("Main").GetComponent<MainControl>();
		// Starting over also empties the per-level point and time lists.
		Assert.Equal(0, control.ArrPoints.length + control.ArrTempsPartida.length);
	}

	[Fact]
	public void AnUnknownButtonNameLoadsNothing()
	{
		Joc.Juga("");
		var main = GameObject.Find("Main").GetComponent<MainControl>();
		// An unknown name logs a LoadLevel error before its click line, and the next frame loads
		// no scene.
		var sortida = Joc.Captura(() => main.clicked("desconegut_bt"));
		Assert.StartsWith("[error] LoadLevel", sortida);
		Assert.Contains("Bt Clicked desconegut_bt", sortida);
		Assert.Equal("", Joc.Escenes(Joc.Captura(() => Player.Frame(null))));
	}

	[Fact]
	public void ButtonsSwapTheirLookAndSoundUntilFrozen()
	{
		// Hover lights continuar_bt and plays hover_snd, and leaving restores bt_out. Once
		// opciones_bt has been clicked, hover and click on continuar_bt change neither its look
		// nor the scene.
		var sortida = Joc.Juga(@"
show hover_snd
hover continuar_bt
show continuar_bt
show hover_snd
leave continuar_bt
show continuar_bt
click opciones_bt
show opciones_bt
show click_snd
hover continuar_bt
click continuar_bt
show continuar_bt");
		Assert.Contains("playing=false", Joc.Mostres(sortida, "hover_snd")[0]);
		Assert.Contains("playing=true", Joc.Mostres(sortida, "hover_snd")[1]);
		var continuar = Joc.Mostres(sortida, "continuar_bt");
		Assert.StartsWith(string.Format(Boto, "continuar_bt", "bt_over"), continuar[0]);
		Assert.StartsWith(string.Format(Boto, "continuar_bt", "bt_out"), continuar[1]);
		Assert.StartsWith(string.Format(Boto, "opciones_bt", "bt_outClicked"), Joc.Mostres(sortida, "opciones_bt")[0]);
		Assert.Contains("playing=true", Joc.Mostres(sortida, "click_snd")[0]);
		Assert.StartsWith(string.Format(Boto, "continuar_bt", "bt_out"), continuar[2]);
		Assert.DoesNotContain("Menu_01", sortida);
	}

	[Fact]
	public void OptionsMuteAndRestoreSoundsMusicAndScreen()
	{
		// Each toggle is pressed twice: sound drops risa_snd to 0 and restores 0.7, and music
		// drops to 0 and returns to 1. Closing the options lets continuar_bt load Menu_01.
		var sortida = Joc.Juga(@"
click opciones_bt
show close_bt
click sound_bt
show risa_snd
click sound_bt
show risa_snd
click nota_bt
show offGameMusic
click nota_bt
show offGameMusic
click pantCompOps_bt
click close_bt
show close_bt
click continuar_bt");
		Assert.Contains("close_bt active=true", Joc.Mostres(sortida, "close_bt")[0]);
		Assert.Contains("volume=0 ", Joc.Mostres(sortida, "risa_snd")[0]);
		Assert.Contains("volume=0.7 ", Joc.Mostres(sortida, "risa_snd")[1]);
		Assert.Contains("volume=0 ", Joc.Mostres(sortida, "offGameMusic")[0]);
		Assert.Contains("volume=1 ", Joc.Mostres(sortida, "offGameMusic")[1]);
		Assert.True(Screen.fullScreen);
		Assert.Contains("close_bt active=false", Joc.Mostres(sortida, "close_bt")[1]);
		Assert.EndsWith("Menu_01", Joc.Escenes(sortida));
	}

	[Fact]
	public void OneTeamStaysSelectedAndPantsOnlyChangeThemselves()
	{
		var sortida = Joc.Juga(@"
click continuar_bt
click equip2_bt
click equip3_bt
click pants1_bt
show equip1_bt
show equip2_bt
show equip3_bt
show selecEquip
show pants1_bt
show pants2_bt");
		// Only the last team clicked keeps bt_over and is stored in equipTriat, while clicking
		// pants1_bt leaves pants2_bt as it was.
		Assert.StartsWith(string.Format(Boto, "equip1_bt", "bt_out"), Joc.Mostres(sortida, "equip1_bt")[0]);
		Assert.StartsWith(string.Format(Boto, "equip2_bt", "bt_out"), Joc.Mostres(sortida, "equip2_bt")[0]);
		Assert.StartsWith(string.Format(Boto, "equip3_bt", "bt_over"), Joc.Mostres(sortida, "equip3_bt")[0]);
		Assert.Contains("SelecEquipGestor.equipTriat=equip3_bt", Joc.Mostres(sortida, "selecEquip")[0]);
		Assert.StartsWith(string.Format(Boto, "pants1_bt", "bt_over"), Joc.Mostres(sortida, "pants1_bt")[0]);
		Assert.StartsWith(string.Format(Boto, "pants2_bt", "bt_out"), Joc.Mostres(sortida, "pants2_bt")[0]);
	}

	[Fact]
	public void VersusLoadsTheLevelAfterFiveSecondsOrWhenSkipped()
	{
		var sortida = Joc.Juga(@"
click continuar_bt
click continuarSelect_bt
wait 4.9
show Main
wait 0.2");
		// IndexOf gives -1 if ingame_1 never loads, so the check fails then too. At 4.9 seconds
		// the Main show comes first, and 0.2 seconds more load the level.
		Assert.True(sortida.IndexOf("[scene] ingame_1") > sortida.IndexOf("[show] Main"));
		Assert.EndsWith("versus ingame_1", Joc.Escenes(Joc.Juga("load versus\nclick saltar_bt")));
	}

	[Fact]
	public void InstructionsLoopBetweenTheirStops()
	{
		var sortida = Joc.Juga(@"
click instrucciones_bt
wait 1.8
show malos_cont
show perso_fr1
wait 1.5
show malos_cont
wait 2
show malos_cont
show perso_fr1
wait 3.4
show malos_cont
click atrasInstrus_bt");
		// The shows fall at 1.8, 3.3, 5.3 and 8.7 seconds; at the last one malos_cont is back at
		// -275, where it stood at 1.8.
		var malos = Joc.Mostres(sortida, "malos_cont");
		Assert.Contains("pos=-275,0,0", malos[0]);
		Assert.Contains("pos=905,0,0", Joc.Mostres(sortida, "perso_fr1")[0]);
		Assert.Contains("pos=-135,0,0", malos[1]);
		Assert.Contains("pos=28,0,0", malos[2]);
		Assert.Contains("pos=-55,0,0", Joc.Mostres(sortida, "perso_fr1")[1]);
		Assert.Contains("pos=-275,0,0", malos[3]);
		Assert.Contains("FOLLOW THE LIDER DERECHA", sortida);
		Assert.EndsWith("Instrucciones Menu_00", Joc.Escenes(sortida));
	}
}
