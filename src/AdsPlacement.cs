/*
 * Lists the game moments at which an ad placement can be triggered.
 */
using UnityEngine;

public interface AdsPlacement
{
   void OnLoading();
   void OnHomeButton();
   void OnNextButton();
   void OnReplayButton();
   void OnGamePause();
   void OnGameFail();
   void OnGameComplete();
   void OnMoreGames();
   void OnExitScreen();
   void OnSettingsScreen();

}
