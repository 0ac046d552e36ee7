/// <summary>
/// Four state enums with explicit values starting at 0: jump movement transfer modes, character
/// movement states, enemy states and game states.
/// </summary>
[System.Serializable]
public enum MovementTransferOnJump {
    None = 0,
    InitTransfer = 1,
    PermaTransfer = 2,
    PermaLocked = 3
}

[System.Serializable]
public enum CharacterState {
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}

[System.Serializable]
public enum EnemyStates{
	IDLE = 0,
	RUN = 1,
	FIRE = 2,
	DEAD = 3,
}

[System.Serializable]
public enum GameStates{
	PLAY = 0,
	PAUSED = 1,
	COMPLETED = 2,
	FAILED = 3
}
