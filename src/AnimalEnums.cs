/// <summary>
/// 动物状态: Wake is a free piece, the only state that plays the idle animation. Animal.SetSD uses 7 for a state of its own.
/// </summary>
public enum animalState {
	Wake,
	JiaoNang,	// capsule overlay JN/FG
	TangJing,	// cage overlay LL
	Dazao		// ice overlay BK
}

/// <summary>
/// Piece ids that Animal tells apart. Ordinary pieces count from 1 (Animal's default id), so no other id is the ice cube's.
/// </summary>
public enum animalName {
	InceCube
}
