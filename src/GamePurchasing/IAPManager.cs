using Purchasing;

namespace GamePurchasing
{
	/// <summary>
	/// In-app purchase through the store; made once, at loading.
	/// </summary>
	public class IAPManager : SingletonData<IAPManager>
	{
		public IAPManager()
		{
			InAppStore.Initialize(new string[0]);
		}
	}
}
