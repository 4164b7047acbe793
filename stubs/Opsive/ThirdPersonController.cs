// Stand-in for the Opsive Third Person Controller (a character controller): interactables, named events and the inventory.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Opsive.ThirdPersonController
{
	public interface IInteractableTarget
	{
		bool IsInteractionReady();
		void Interact();
	}

	/// <summary>
	/// Handlers registered under a name; the controller runs them with ExecuteEvent.
	/// </summary>
	public static class EventHandler
	{
		private static readonly Dictionary<string, Action> handlers = new Dictionary<string, Action>();

		public static void RegisterEvent(string eventName, Action handler)
		{
			handlers.TryGetValue(eventName, out Action current);
			handlers[eventName] = current + handler;
		}

		public static void UnregisterEvent(string eventName, Action handler)
		{
			if (handlers.TryGetValue(eventName, out Action current))
			{
				handlers[eventName] = current - handler;
			}
		}

		public static void ExecuteEvent(string eventName)
		{
			if (handlers.TryGetValue(eventName, out Action current) && current != null)
			{
				current();
			}
		}
	}

	public class InventoryHandler : MonoBehaviour
	{
		public int EquippedItem;

		public bool TryEquipItem(int itemIndex)
		{
			EquippedItem = itemIndex;
			Debug.Log("[Inventory] equipped item " + itemIndex);
			return true;
		}
	}
}
