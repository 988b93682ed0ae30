namespace BLASTPlanSystem.Globals
{
	using System.Collections.Generic;
	using VectorDraw.Professional.vdObjects;


	public class LayerSaver
	{
		#region Classes
		public enum eChangeState
		{
			None,
			True,
			False
		}

		private class SavedLayer
		{
			public VectorDraw.Professional.vdPrimaries.vdLayer Layer = null;
			public bool Frozen = false;
			public bool Locked = false;

			public SavedLayer(VectorDraw.Professional.vdPrimaries.vdLayer layer)
			{
				Layer = layer;
				Frozen = layer.Frozen;
				Locked = layer.Lock;
			}
		}
		#endregion

		#region Properties
		List<LayerSaver.SavedLayer> mLayersListSnapShot = new List<LayerSaver.SavedLayer>();
		vdDocument mDoc = null;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor to save a snapshot of all the layers state (frozen and locked)
		/// </summary>
		/// <param name="doc">The document you want to take a snapshot of.</param>
		public LayerSaver(vdDocument doc)
		{
			mDoc = doc;

			foreach (VectorDraw.Professional.vdPrimaries.vdLayer tmpLayer in mDoc.Layers)
			{
				mLayersListSnapShot.Add(new SavedLayer(tmpLayer));
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Sets the Lock state of all layers
		/// </summary>
		/// <param name="lockedState">The lock state to apply; None leaves the layers unchanged.</param>
		public void SetAllLayersLockState(eChangeState lockedState)
		{
			mDoc.UndoHistory.PushEnable(false);
			try
			{
				foreach (VectorDraw.Professional.vdPrimaries.vdLayer tmpLayer in mDoc.Layers)
				{
					switch (lockedState)
					{
						case eChangeState.True:
							tmpLayer.Lock = true;
							break;
						case eChangeState.False:
							tmpLayer.Lock = false;
							break;
					}
				}
			}
			finally
			{
				mDoc.UndoHistory.PopEnable();
			}
		}

		public void SetLayerLockState(classLayers.eDefaultLayer layer, eChangeState lockedState)
		{
			mDoc.UndoHistory.PushEnable(false);
			try
			{
				VectorDraw.Professional.vdPrimaries.vdLayer tmpLayer = mDoc.Layers.FindName(layer.ToString());
				if (tmpLayer != null)
				{
					switch (lockedState)
					{
						case eChangeState.True:
							tmpLayer.Lock = true;
							break;
						case eChangeState.False:
							tmpLayer.Lock = false;
							break;
					}
				}
			}
			finally
			{
				mDoc.UndoHistory.PopEnable();
			}
		}

		/// <summary>
		/// Restore the locked settings to how they were during the constructor.
		/// </summary>
		public void RestoreLayersState()
		{
			mDoc.UndoHistory.PushEnable(false);
			try
			{
				foreach (LayerSaver.SavedLayer tmpSavedLayer in this.mLayersListSnapShot)
				{
					tmpSavedLayer.Layer.Lock = tmpSavedLayer.Locked;
				}
			}
			finally
			{
				mDoc.UndoHistory.PopEnable();
			}
		}
		#endregion
	}

}
