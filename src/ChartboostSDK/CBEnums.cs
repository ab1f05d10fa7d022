namespace ChartboostSDK {
	// CBStatusBarBehavior
	//
	// Lists the desired behavior for view controllers with
	// respect to the app's status bar
	public enum CBStatusBarBehavior {
		
		// The status bar will be hidden
		Ignore,
		
		// The status bar will be visible and will respect
		// the ad's nav bar and toolbar buttons
		RespectButtons,
		
		// The status bar will be visible but will not respect
		// the ad's nav bar or toolbar buttons
		Respect
	};
	
	// CBLevelType
	//
	// Lists the type of game level for use with game level events
	// that track progress towards a goal
	public enum CBLevelType {
		
		// Used when the new current highest level the player has
		// reached is achieved AND incremented. This is used in
		// level-based games where logic dictates the game level
		// reached should only ever increase.
		HIGHEST_LEVEL_REACHED = 1,
		
		// Used when the current level the player is on in the current
		// game area is started OR when error correction is taking place.
		// This is used in area-based games where the game level reached
		// could potentially decrease between areas.
		CURRENT_AREA,
		
		// Used when the current level a character is currently on is
		// started OR when error correction is taking place.
		// Must be used if character level is a decreasing or decreasable
		// value in this application.
		CHARACTER_LEVEL,
		
		// Used when we only care about the level reached, and therefore
		// it can only increase
		OTHER_SEQUENTIAL,
		
		// Used when because it does not mean safe to assume
		// anything about the current game level, in which case
		// increasing and decreasing of game level is allowed.
		OTHER_NONSEQUENTIAL
	};
	
	// CBClickError
	//
	// Lists the possible error which can be returned when a click
	// attempt is handled
	public enum CBClickError {
		
		// The URI provided is invalid
		UriInvalid,
		
		// The provided URI cannot not be handled by the
		// OS or any installed native apps
		UriUnrecognized,
		
		// The click cannot be executed before the user
		// passes the age gate
		AgeGateFailure,
		
		// An unknown error occurred as a result of attempting
		// to execute the click request
		Internal		
	};
	
}
