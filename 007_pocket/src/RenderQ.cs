/*
 * Keeps cached child renderers drawn in step with a UIWidget's draw call during each LateUpdate.
 * RenderOrderToWidget copies the draw call's sorting layer to the renderers and gives them the
 * draw call's sorting order plus an offset. The other two classes put an offset render queue on
 * the renderers' materials and copy the sorting layer and order unchanged. Start fills the
 * renderer list and the widget when they are left unset, and renderers are only written in play
 * mode.
 */
using UnityEngine;

[ExecuteInEditMode]
class RenderOrderToWidget:MonoBehaviour
{
	public UIWidget Widget ;
	public int SortingOrder_Offset;
	/// <summary>
	/// Start fills this from every child renderer, inactive ones included, only when it is left
	/// empty; null entries are skipped in LateUpdate.
	/// </summary>
	public Renderer [] renderCache  ;
	private int _currentWidgetSortingOrder=-1;	//for comparing value must < 0
	/// <summary>
	/// Starts null, so with the -1 order the first frame that has a draw call never matches the
	/// cache and applies its values.
	/// </summary>
	private string _currentWidgetSortingLayerName;
	void Start()
	{
		if(null==renderCache || renderCache.Length == 0)
		{
			renderCache = GetComponentsInChildren <Renderer>(true);
		}
        
		if( null==Widget)
		{
			Widget = GetComponent<UIWidget>();
		}
	}

	void LateUpdate()
	{
		if( null==Widget  ||  null==Widget.drawCall || null==renderCache || renderCache.Length == 0)
		{
			return ;
		}
        
		// check the cache to see if anything changed
		if ( _currentWidgetSortingLayerName == Widget.drawCall.GetComponent<Renderer>().sortingLayerName && _currentWidgetSortingOrder == Widget.drawCall.GetComponent<Renderer>().sortingOrder)
			return;

		// cache current value
		_currentWidgetSortingLayerName =  Widget.drawCall.GetComponent<Renderer>().sortingLayerName;
		_currentWidgetSortingOrder = Widget.drawCall.GetComponent<Renderer>().sortingOrder;

		// Example: draw call order 3 with offset 2 gives 5; offset -3 gives 0 and returns, and
		// since the cache is already updated nothing is retried until the draw call's layer or
		// order changes.
		int Q = Widget.drawCall.GetComponent<Renderer>().sortingOrder+SortingOrder_Offset;
		if(Q <=0)
		{
			//Skip render queue 0.
			return ;
		}
		// Under ExecuteInEditMode the cache still updates in the editor, but no renderer is
		// changed there.
		if(Application.isPlaying )
		{
			for(int childrenIdx=0; childrenIdx<renderCache.Length; ++childrenIdx)
			{
				if( null == renderCache[childrenIdx])
				{
					continue;
				}

				renderCache[childrenIdx].sortingLayerName =  _currentWidgetSortingLayerName;
				renderCache[childrenIdx].sortingOrder = Q ;     //如果寫入0的話需要特別設定
			}
		}
	}//LateUpdate
} //class RenderOrderToWidget

[ExecuteInEditMode]
class RenderQueueToWidget:MonoBehaviour
{
	public UIWidget Widget ;
	public int RendererQ_Offset;
	public Renderer [] renderCache  ;
	private int _currentWidgetRendererQ=-1;
	/// <summary>
	/// Lets only the first frame whose queue matches the cache return early; after that the count
	/// drops to 0 and below, so every later frame reapplies the values.
	/// </summary>
	int _repeatCount = 1;
	void Start()
	{
		if(null==renderCache || renderCache.Length == 0)
		{
			renderCache = GetComponentsInChildren <Renderer>(true);
		}
		if( null==Widget)
		{
			Widget = GetComponent<UIWidget>();
		}
	}

	void LateUpdate()
	{
		if( null==Widget  ||  null==Widget.drawCall || null==renderCache || renderCache.Length == 0)
		{
			return ;
		}
        
		if ( _currentWidgetRendererQ == Widget.drawCall.renderQueue)
		{
			if (_repeatCount-- > 0)
				return;
		}

		_currentWidgetRendererQ = Widget.drawCall.renderQueue;
		int Q = Widget.drawCall.renderQueue + RendererQ_Offset;
		if(Q <=0)
		{
			//Skip render queue 0.
			return ;
		}
		if(Application.isPlaying )
		{
			for(int childrenIdx=0; childrenIdx<renderCache.Length; ++childrenIdx)
			{
				if( null == renderCache[childrenIdx])
				{
					continue;
				}

				// Renderer.materials returns this renderer's own material instances, so setting
				// renderQueue on the array's elements changes only this renderer without assigning
				// the array back.
				Material [] theRenderCache_matArray = renderCache[childrenIdx].materials;
				if(null != theRenderCache_matArray)
				{
					for(int i=0; i<theRenderCache_matArray.Length; ++i)
					{
						if( null!= theRenderCache_matArray[i]  &&  theRenderCache_matArray[i].renderQueue!= Q )
						{
							theRenderCache_matArray[i].renderQueue = Q;
						}
					}
				}

				renderCache[childrenIdx].GetComponent<Renderer>().sortingLayerName = Widget.drawCall.sortingLayerName;
				renderCache[childrenIdx].GetComponent<Renderer>().sortingOrder = Widget.drawCall.sortingOrder;     //如果寫入0的話需要特別設定
			}
		}
	}//LateUpdate
} //class RenderQueueToWidget

/// <summary>
/// Same steps as RenderQueueToWidget, but without ExecuteInEditMode and writing to shared
/// materials.
/// </summary>
public class RenderQueueToWidgetShare:MonoBehaviour
{
	public UIWidget Widget ;
	public int RendererQ_Offset;
	public Renderer [] renderCache  ;
	private int _currentWidgetRendererQ=-1;
	int _repeatCount = 1;
	void Start()
	{
		if(null==renderCache || renderCache.Length == 0)
		{
			renderCache = GetComponentsInChildren <Renderer>(true);
		}
		if( null==Widget)
		{
			Widget = GetComponent<UIWidget>();
		}
	}

	void LateUpdate()
	{
		if( null==Widget  ||  null==Widget.drawCall || null==renderCache || renderCache.Length == 0)
		{
			return ;
		}
		if ( _currentWidgetRendererQ == Widget.drawCall.renderQueue)
		{
			if (_repeatCount-- > 0)
				return;
		}

		_currentWidgetRendererQ = Widget.drawCall.renderQueue;
		int Q = Widget.drawCall.renderQueue + RendererQ_Offset;
		if(Q <=0)
		{
			//Skip render queue 0.
			return ;
		}
		if(Application.isPlaying )
		{
			for(int childrenIdx=0; childrenIdx<renderCache.Length; ++childrenIdx)
			{
				if( null == renderCache[childrenIdx])
				{
					continue;
				}

				// sharedMaterials are the material assets themselves, so the new queue reaches
				// every renderer using them, and in the editor the change to the asset stays after
				// play mode ends.
				Material [] theRenderCache_matArray = renderCache[childrenIdx].sharedMaterials;
				if(null != theRenderCache_matArray)
				{
					for(int i=0; i<theRenderCache_matArray.Length; ++i)
					{
						if( null!= theRenderCache_matArray[i]  &&  theRenderCache_matArray[i].renderQueue!= Q )
						{
							theRenderCache_matArray[i].renderQueue = Q;
						}
					}
				}

				renderCache[childrenIdx].GetComponent<Renderer>().sortingLayerName = Widget.drawCall.sortingLayerName;
				renderCache[childrenIdx].GetComponent<Renderer>().sortingOrder = Widget.drawCall.sortingOrder;     //如果寫入0的話需要特別設定
			}
		}
	}//LateUpdate
} //class RenderQueueToWidgetShare
