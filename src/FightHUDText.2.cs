/*
 * Paces floating combat texts so that each category shows at most one entry per fixed interval.
 * AddText routes an entry by its type to one of ten TextQueue instances. An idle queue returns the
 * entry at once for display; a busy one holds it. Each frame, Update advances every queue by
 * Time.deltaTime and shows whatever entry a queue releases. ShowText maps the entry's type to a
 * HUDText component, and Dispose releases those components and returns the transform to the
 * resource pool.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class FightHUDText : MonoBehaviour
{
	/// <summary>
	/// Each queue releases at most one entry per frame and keeps its own timer, so hurt, heal and
	/// the other categories are paced independently of one another.
	/// </summary>
	private void Update()
	{
		this.ShowText(this.m_hurtQueue.UpdateByTime(Time.deltaTime));
		this.ShowText(this.m_healQueue.UpdateByTime(Time.deltaTime));
		this.ShowText(this.m_infoQueue.UpdateByTime(Time.deltaTime));
		this.ShowText(this.m_moneyQueue.UpdateByTime(Time.deltaTime));
		this.ShowText(this.m_dotQueue.UpdateByTime(Time.deltaTime));
		this.ShowText(this.m_dotQueue1.UpdateByTime(Time.deltaTime));
		this.ShowText(this.m_dotQueue2.UpdateByTime(Time.deltaTime));
		this.ShowText(this.m_dotQueue3.UpdateByTime(Time.deltaTime));
		this.ShowText(this.m_dotQueue4.UpdateByTime(Time.deltaTime));
		this.ShowText(this.m_dotQueue5.UpdateByTime(Time.deltaTime));
	}

	/// <summary>
	/// Resetting each queue's timer to zero makes the next AddText of every category show
	/// immediately instead of waiting out a leftover interval.
	/// </summary>
	public void Clear()
	{
		this.m_hurtQueue.Clear();
		this.m_healQueue.Clear();
		this.m_infoQueue.Clear();
		this.m_moneyQueue.Clear();
		this.m_dotQueue.Clear();
		this.m_dotQueue1.Clear();
		this.m_dotQueue2.Clear();
		this.m_dotQueue3.Clear();
		this.m_dotQueue4.Clear();
		this.m_dotQueue5.Clear();
	}

	/// <summary>
	/// A type with no case here is dropped silently. Several types share one queue, for example
	/// NormalHurt and CritHurt, so a crit waits behind pending normal hits.
	/// </summary>
	public void AddText(string text, FightHUDText.Type type)
	{
		FightHUDText.TextEntry textEntry = new FightHUDText.TextEntry(text, type);
		switch (type)
		{
		case FightHUDText.Type.NormalHurt:
		case FightHUDText.Type.CritHurt:
			this.ShowText(this.m_hurtQueue.AddTextEntry(textEntry));
			break;
		case FightHUDText.Type.NormalHeal:
		case FightHUDText.Type.CritHeal:
		case FightHUDText.Type.Anger:
		case FightHUDText.Type.HurtBack:
			this.ShowText(this.m_healQueue.AddTextEntry(textEntry));
			break;
		case FightHUDText.Type.InfoGood:
		case FightHUDText.Type.InfoBad:
			this.ShowText(this.m_infoQueue.AddTextEntry(textEntry));
			break;
		case FightHUDText.Type.Money:
			this.ShowText(this.m_moneyQueue.AddTextEntry(textEntry));
			break;
		case FightHUDText.Type.Dot:
			this.ShowText(this.m_dotQueue.AddTextEntry(textEntry));
			break;
		case (FightHUDText.Type)10:
			this.ShowText(this.m_dotQueue1.AddTextEntry(textEntry));
			break;
		case (FightHUDText.Type)11:
			this.ShowText(this.m_dotQueue2.AddTextEntry(textEntry));
			break;
		case (FightHUDText.Type)12:
			this.ShowText(this.m_dotQueue3.AddTextEntry(textEntry));
			break;
		case (FightHUDText.Type)13:
			this.ShowText(this.m_dotQueue4.AddTextEntry(textEntry));
			break;
		case (FightHUDText.Type)14:
			this.ShowText(this.m_dotQueue5.AddTextEntry(textEntry));
			break;
		}
	}

	/// <summary>
	/// A null entry means the queue is still pacing and nothing is due this frame. That is the
	/// common case from Update.
	/// </summary>
	private void ShowText(FightHUDText.TextEntry textEntry)
	{
		if (textEntry == null)
		{
			return;
		}
		HUDText hudtext = null;
		switch (textEntry.TextType)
		{
		case FightHUDText.Type.NormalHurt:
			hudtext = this.m_normalHurt;
			break;
		case FightHUDText.Type.CritHurt:
			hudtext = this.m_critHurt;
			break;
		case FightHUDText.Type.NormalHeal:
			hudtext = this.m_normalHeal;
			break;
		case FightHUDText.Type.CritHeal:
			hudtext = this.m_critHeal;
			break;
		case FightHUDText.Type.InfoGood:
			hudtext = this.m_infoGood;
			break;
		case FightHUDText.Type.InfoBad:
			hudtext = this.m_infoBad;
			break;
		case FightHUDText.Type.Anger:
			hudtext = this.m_anger;
			break;
		case FightHUDText.Type.Money:
			hudtext = this.m_money;
			break;
		case FightHUDText.Type.HurtBack:
			hudtext = this.m_hurtBack;
			break;
		case FightHUDText.Type.Dot:
			hudtext = this.m_added;
			break;
		case (FightHUDText.Type)10:
			hudtext = this.m_bleed;
			break;
		case (FightHUDText.Type)11:
			hudtext = this.m_poison;
			break;
		case (FightHUDText.Type)12:
			hudtext = this.m_asshole3;
			break;
		case (FightHUDText.Type)13:
			hudtext = this.m_asshole4;
			break;
		case (FightHUDText.Type)14:
			hudtext = this.m_asshole5;
			break;
		}
		// Only the crit-hurt component gets true as the second argument. A type with no matching
		// case leaves hudtext null, so nothing is shown.
		if (hudtext != null)
		{
			hudtext.Add(textEntry.Text, hudtext == this.m_critHurt, Color.white, 0f);
		}
	}

	/// <summary>
	/// Only the HUDText fields listed here are disposed. The transform is despawned last, after its
	/// children's resources are released.
	/// </summary>
	public void Dispose()
	{
		if (this.m_normalHurt != null)
		{
			this.m_normalHurt.Dispose();
		}
		if (this.m_critHurt != null)
		{
			this.m_critHurt.Dispose();
		}
		if (this.m_normalHeal != null)
		{
			this.m_normalHeal.Dispose();
		}
		if (this.m_critHeal != null)
		{
			this.m_critHeal.Dispose();
		}
		if (this.m_added != null)
		{
			this.m_added.Dispose();
		}
		if (this.m_bleed != null)
		{
			this.m_bleed.Dispose();
		}
		if (this.m_poison != null)
		{
			this.m_poison.Dispose();
		}
		if (this.m_asshole3 != null)
		{
			this.m_asshole3.Dispose();
		}
		if (this.m_asshole4 != null)
		{
			this.m_asshole4.Dispose();
		}
		if (this.m_asshole5 != null)
		{
			this.m_asshole5.Dispose();
		}
		ResourcePoolManager.GetInstance().DespawnResource(base.transform);
	}

	protected class TextEntry
	{
		public TextEntry(string text, FightHUDText.Type type)
		{
			this.Text = text;
			this.TextType = type;
		}

		public string Text { get; private set; }

		public FightHUDText.Type TextType { get; private set; }
	}

	protected partial class TextQueue
	{
		public TextQueue()
		{
			this.m_queue = new Queue<FightHUDText.TextEntry>();
			this.m_time = 0f;
			this.m_queue = new Queue<FightHUDText.TextEntry>();
		}

		public FightHUDText.TextEntry UpdateByTime(float deltaTime)
		{
			FightHUDText.TextEntry result = null;
			if (this.m_time > 0f)
			{
				this.m_time -= deltaTime;
				if (this.m_queue.Count > 0 && this.m_time <= 0f)
				{
					this.m_time = FightHUDText.TextQueue.E_TEXT_APPEAR_INTERVAL;
					result = this.m_queue.Dequeue();
				}
			}
			return result;
		}

		public FightHUDText.TextEntry AddTextEntry(FightHUDText.TextEntry textEntry)
		{
			FightHUDText.TextEntry result = null;
			// The entry bypasses the queue only when nothing is waiting and the interval has
			// expired. This keeps entries in FIFO order behind any backlog.
			if (this.m_queue.Count == 0 && this.m_time <= 0f)
			{
				result = textEntry;
				this.m_time = FightHUDText.TextQueue.E_TEXT_APPEAR_INTERVAL;
			}
			else
			{
				this.m_queue.Enqueue(textEntry);
			}
			return result;
		}

		public void Clear()
		{
			this.m_time = 0f;
			this.m_queue.Clear();
		}
	}
}
