/*
 * Scene-wide singleton that starts chat expression effects of two kinds and advances them every
 * frame. It discards each effect once it reports finished. Both kinds draw ids from one counter,
 * so an id is unique across both dictionaries. A separate map lists, per player uin, the ids of
 * effects involving that player.
 */
using com.orange.ixvelin.bgame;
using System.Collections.Generic;
using UnityEngine;

public class ExpressionManager : MonoBehaviour
{
	// Global
	public static ExpressionManager Instance;

	public int ChatCfgId = 301;

	/// <summary>
	/// Holds only effects whose Play succeeded; each is removed after its IsEnd turns true.
	/// </summary>
	private readonly Dictionary<uint, ExpressionEffect> _effects = new Dictionary<uint, ExpressionEffect>();

    private readonly Dictionary<uint, ExpressionEffectHeGuan> effects = new Dictionary<uint, ExpressionEffectHeGuan>();

    /// <summary>
    /// Ids stay in these lists after their effects finish; only OnDestroy clears the map.
    /// </summary>
    private readonly Dictionary<uint, List<uint>> _dicUinToEffects = new Dictionary<uint, List<uint>>();

	private uint _effectIdBase = 1;
	private readonly List<ExpressionEffect> _tempEffects = new List<ExpressionEffect>();
    private readonly List<ExpressionEffectHeGuan> tempEffects = new List<ExpressionEffectHeGuan>();

    public UIWidget RootWidget;

	public Dictionary<uint, List<uint>> GetEffects()
	{
		return _dicUinToEffects;
	}

	private void Awake()
	{
		Instance = this;
	}

	public void PlayExpression(TChatCfg chatCfg, uint srcUin, Vector2 srcPos, uint destUin, Vector2 destPos,
	                           bool hasTwoDir = false, bool AddSrc = true)
	{
		// The counter advances even when Play fails, so ids can have gaps.
		var newEffect = new ExpressionEffect(_effectIdBase++, chatCfg, srcPos, destPos, this.transform, hasTwoDir);
		var result = newEffect.Play();

		if (result)
		{
			_effects.Add(newEffect.EffectId, newEffect);
			List<uint> uList = null;

			// With AddSrc false, only the target player gets the id. When source and target are
			// the same uin, that list gets the id twice.
			if (AddSrc)
			{
				if (!_dicUinToEffects.TryGetValue(srcUin, out uList))
				{
					uList = new List<uint>();
					_dicUinToEffects.Add(srcUin, uList);
				}
				uList.Add(newEffect.EffectId);
			}

			if (!_dicUinToEffects.TryGetValue(destUin, out uList))
			{
				uList = new List<uint>();
				_dicUinToEffects.Add(destUin, uList);
			}
			uList.Add(newEffect.EffectId);
		}
	}

    public void PlayHeGuanExpression(TChatCfg chatCfg, uint srcUin, Vector2 srcPos, uint destUin, Vector2 destPos,
							   bool hasTwoDir = false, bool AddSrc = true)
    {
        var newEffect = new ExpressionEffectHeGuan(_effectIdBase++, chatCfg, srcPos, destPos, this.transform, hasTwoDir);
        var result = newEffect.Play();

        if (result)
        {
            effects.Add(newEffect.EffectId, newEffect);
            List<uint> uList = null;

            if (AddSrc)
            {
                if (!_dicUinToEffects.TryGetValue(srcUin, out uList))
                {
                    uList = new List<uint>();
                    _dicUinToEffects.Add(srcUin, uList);
                }
                uList.Add(newEffect.EffectId);
            }

            if (!_dicUinToEffects.TryGetValue(destUin, out uList))
            {
                uList = new List<uint>();
                _dicUinToEffects.Add(destUin, uList);
            }
            uList.Add(newEffect.EffectId);
        }
    }

	/// <summary>
	/// Looks only in the ExpressionEffect dictionary; HeGuan effects are not found here.
	/// </summary>
	public ExpressionEffect GetEffect(uint id)
	{
		ExpressionEffect effect = null;
		_effects.TryGetValue(id, out effect);
		return effect;
	}

	void Update()
	{
		_tempEffects.Clear();
        tempEffects.Clear();
		Dictionary<uint, ExpressionEffect>.Enumerator enumerator = _effects.GetEnumerator();
        while (enumerator.MoveNext())
		{
			var effect = enumerator.Current.Value;
			effect.Update();

			if (effect.IsEnd())
			{
				_tempEffects.Add(effect);
			}
		}

		// Finished effects are removed after the loop, because changing a Dictionary while
		// enumerating it throws.
		for (var i = 0; i < _tempEffects.Count; i++)
		{
			_tempEffects[i].Destroy();
			_effects.Remove(_tempEffects[i].EffectId);
		}


        Dictionary<uint, ExpressionEffectHeGuan>.Enumerator effectsenumerator = effects.GetEnumerator();
        while (effectsenumerator.MoveNext())
        {
            var effect = effectsenumerator.Current.Value;
            effect.Update();

            if (effect.IsEnd())
            {
                tempEffects.Add(effect);
            }
        }

        for (var i = 0; i < tempEffects.Count; i++)
        {
            tempEffects[i].Destroy();
            effects.Remove(tempEffects[i].EffectId);
        }
    }

	/// <summary>
	/// Destroys every live effect of both kinds and clears the singleton reference, so later calls
	/// to Instance see null.
	/// </summary>
	void OnDestroy()
	{
        Dictionary<uint, ExpressionEffect>.Enumerator enumerator = _effects.GetEnumerator();

        Dictionary<uint, ExpressionEffectHeGuan>.Enumerator hegenumerator = effects.GetEnumerator();
        while (enumerator.MoveNext())
        {
            enumerator.Current.Value.Destroy();
        }
        _effects.Clear();

        while (hegenumerator.MoveNext())
        {
            hegenumerator.Current.Value.Destroy();
        }
        effects.Clear();

        _dicUinToEffects.Clear();

		Instance = null;
	}
}
