public class Surumkontrol {
	// KullaniciKayit compares the backend's version with this one.
	public static int surum = 1;
}
