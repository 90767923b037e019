/*
 * Fills a UI Text with the help text for the language in Settings.language. The text is built once
 * in Awake, so a language change shows only when this object is created again.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpManager : MonoBehaviour 
{
    public Text text;

	private void Awake()
	{
	    // Each case replaces this with its own text, so the empty start is never shown.
	    string textHelp = "";
        switch (Settings.language)
        {
            case Language.Russian:
                // Russian rules: one point per goal, first to a set score wins, a goal counts when
                // the puck drops into the goal, and the puck must be hit within 7 seconds on one's
                // own half or it passes to the opponent.
                textHelp = "Аэрохоккей — это игра с участием двух игроков.\nПравила:";
                textHelp += "\nЗа каждую забитую в ворота противника шайбу присуждается одно очко.";
                textHelp += "Выигрывает тот, кто первым наберет определенное количество очков. ";
                textHelp += "Гол засчитывается, когда шайба падает в ворота.\n";
                textHelp += "Отбивать шайбу игрок может, когда она находится на его половине поля, ";
                textHelp += "причем сделать это он должен в течение 7 секунд. ";
                textHelp += "Если он не отобьет шайбу за это время, шайба достается противнику.";
                break;

            case Language.Spanish:
                // Spanish rules carry the same points as the Russian text.
                textHelp = "Hockey de aire es un juego con la participación de dos jugadores.\nLas reglas:";
                textHelp += "\nPor cada tejo clavado en la puerta del enemigo recibirá Usted un punto.";
                textHelp += "Ganan los jugadores que pueden ganar una cierta cantidad de puntos. ";
                textHelp += "El gol está anotado después de que el tejo se mete en la puerta del enemigo.\n";
                textHelp += "El jugador puede rechazar el tejo cuando el está en su parte del ";
                textHelp += "campo y lo tiene que hacer durante de 7 segundos. ";
                textHelp += "Si el jugador no rechazará el tejo durante este período, el tejo se pasará al enemigo.";
                break;

            case Language.French:
                // French rules cover points, winning, scoring and the 7-second limit.
                textHelp = "Air Hockey est un jeu impliquant deux joueurs.\nLes règles:";
                textHelp += "\nUn point est obtenu pour chaque chaqun but marqué.";
                textHelp += "Les joueurs gagnants peuvent gagner un certain nombre de points.";
                textHelp += "Le but est marqué si la rondelle va dans la porte de l'ennemi.\n";
                textHelp += "Le joueur peut refuser la rondelle quand elle est dans sa partie de terrain pendant 7 secondes. ";
                textHelp += "Si le joueur ne rejette pas la rondelle pendant cette période, la rondelle se déplace l'ennemi.";
                break;

            // English is used for every language without its own case.
            default:
                textHelp = "Airhockey is a two players game.\nRules:";
                textHelp += "\nEach goal brings you one score. ";
                textHelp += "The one who gains certain scores is a winner. ";
                textHelp += "Goal is credited when puck is in the gates.\n";
                textHelp += "Puck may be knocked off when it is on your playing field. ";
                textHelp += "Moreover, a player should do so in 7 seconds otherwise he puck goes to adversary.";
                break;
        }
        // Assigned once; later edits to the Text are not overwritten.
        text.text = textHelp;
	}

}
