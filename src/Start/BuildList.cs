using System;
using System.Collections.Generic;
using Standin;

// The project's build list: the scenes by build index, each filled by its setup code.
public static class BuildList
{
	public static void Register ()
	{
		Runtime.BuildList = new List<KeyValuePair<string, Action>> {
			new KeyValuePair<string, Action> ("Splash", SplashSetup.Build),
			new KeyValuePair<string, Action> ("MainMenu", MainMenuSetup.Build),
			new KeyValuePair<string, Action> ("LevelSelect", LevelSelectSetup.Build),
			new KeyValuePair<string, Action> ("GamePlayNew", GameplaySetup.Build),
			new KeyValuePair<string, Action> ("NewStoreScene", StoreSetup.Build),
			new KeyValuePair<string, Action> ("CarScene", CarSetup.Build),
		};
		Purchases.Register ();
	}
}
