/// <summary>
/// Shared enums for door kinds, bullet kinds and switch state, and for sprite collider and split
/// options.
/// </summary>
public enum DoorType{
	normal,
	TimeDoor
}

public enum bulletType{
	bookBullet,
	DestroyBullet
}

public enum switchStatus{
	open,
	close
}

public enum D2D_SpriteColliderType{
	None,
	Edge,
	Polygon,
	AutoPolygon
}

public enum D2D_SpriteSplitOrder{
	Default,
	KeepLargest,
	KeepSmallest
}
