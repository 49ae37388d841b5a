// Stand-in for the vehicle-physics package's input class: it only keeps whether parking gear is chosen.
namespace EVP
{
	public class VehicleStandardInput : UnityEngine.MonoBehaviour
	{
		public static bool isparking;
		public void driveButtonClicked () => isparking = false;
		public void NeutralButtonCLicked () => isparking = false;
		public void reverseButtonClicked () => isparking = false;
		public void ParkingButtonClicked () => isparking = true;
	}
}
