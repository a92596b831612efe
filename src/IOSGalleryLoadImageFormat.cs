/// <summary>
/// The two image formats, PNG at 0 and JPEG at 1.
/// </summary>
public enum IOSGalleryLoadImageFormat {
	PNG,
	JPEG
}
