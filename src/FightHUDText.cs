/*
 * Paces floating combat text so that entries sharing a queue appear at least 0.15 seconds apart.
 * AddText sends an entry by its Type to one of ten TextQueue objects, which either hands it back
 * for display at once or holds it. Update then ticks every queue each frame and shows at most one
 * released entry per queue. ShowText maps the entry's Type to one of the HUDText displays assigned
 * on the component. Clear drops pending entries and timers, and Dispose releases the displays and
 * returns this object's transform to the resource pool.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗字符串显示。
/// </summary>
public class FightHUDText : MonoBehaviour
{
	/// <summary>
	/// Pairs the string to show with the Type that ShowText uses to pick its display.
	/// </summary>
	protected class TextEntry
	{
		public string Text { get; private set; }
		public Type TextType { get; private set; }
		
		public TextEntry(string text, Type type)
		{
			Text = text;
			TextType = type;
		}
	}
	
	/// <summary>
	/// Holds a countdown and a FIFO of waiting entries. A non-empty queue always has a positive
	/// timer, because entries are only queued while the timer runs and every dequeue restarts it.
	/// </summary>
	protected class TextQueue
	{
		/// <summary>
		/// Seconds left before the next entry may appear; zero or below means the next added entry
		/// shows at once.
		/// </summary>
		private float m_time;			// 动态出字符串的计时
		private Queue<TextEntry> m_queue = new Queue<TextEntry>();	// 字符串队列
		
		public TextQueue()
		{
			m_time = 0.0f;
			m_queue = new Queue<TextEntry>();
		}
		
		// 随时间更新字符串
		public TextEntry UpdateByTime(float deltaTime)
		{
			TextEntry textEntry = null;
			// Once the timer has run out it is not ticked further, so it stays at or below zero
			// until AddTextEntry starts it again.
			if (m_time > 0.0f) // 还没到下一个字符串的显示时间
			{
				m_time -= deltaTime;
				if (m_queue.Count > 0 && m_time <= 0.0f) // 是否累计时间已到
				{
					// The overshoot is discarded and only one entry leaves per call, however long
					// the frame. Example: A, B and C are added in one frame, so A shows and the
					// timer is 0.15. Two frames of 0.1 take it to 0.05 and then -0.05, and B shows
					// with the timer reset to 0.15.
					m_time = E_TEXT_APPEAR_INTERVAL;
					textEntry = m_queue.Dequeue();
				}
			}
			return textEntry;
		}
		
		// 添加需要显示的字符串
		public TextEntry AddTextEntry(TextEntry textEntry)
		{
			TextEntry ret = null;
			// Returns the entry for immediate display only when nothing is waiting and no interval
			// is running, so queued entries keep their order.
			if (m_queue.Count == 0 && m_time <= 0.0f)
			{
				ret = textEntry;
				m_time = E_TEXT_APPEAR_INTERVAL;
			}
			else
			{
				m_queue.Enqueue(textEntry);
			}
			return ret;
		}
		
		public void Clear()
		{
			// A zeroed timer lets the next added entry show without waiting.
			m_time = 0.0f;
			m_queue.Clear();
		}
	}

	private const float E_TEXT_APPEAR_INTERVAL = 0.15f;

	/// <summary>
	/// Values after Dot are used as Dot+1 to Dot+5 for the further damage-over-time kinds, so Dot
	/// must stay the last kind with a value of its own; the names after it are other names of the
	/// kinds above, as the fight and the buffs use them.
	/// </summary>
	public enum Type
	{
		NormalHurt = 0,	// 正常伤害
		CritHurt,     	// 暴击伤害
		NormalHeal,		// 正常治疗
		CritHeal,		// 暴击治疗
		InfoGood,         	// 增益Buff说明
		InfoBad,         	// 负面Buff说明
		Anger,			// 怒气
		Money,			// 钱
		HurtBack,		// 反伤
		Dot,			// 以下DOT
		Harm = NormalHurt,
		Crit = CritHurt,
		Add = NormalHeal,
		CritAdd = CritHeal,
		// A shield buff's damage number type n (from 1) shows as DamageToShield + n - 1, that is
		// Dot + n - 1, as a skill's float-text type n does.
		DamageToShield = Dot,
	}

	public HUDText m_normalHurt;	// 正常伤害
	public HUDText m_critHurt;		// 暴击伤害
	public HUDText m_normalHeal;	// 正常治疗
	public HUDText m_critHeal;		// 暴击治疗
	
	public HUDText m_infoGood;
	public HUDText m_infoBad;
	
	public HUDText m_added;
	public HUDText m_bleed;
	public HUDText m_poison;
	public HUDText m_asshole3;
	public HUDText m_asshole4;
	public HUDText m_asshole5;
	
	public HUDText m_anger;
	
	public HUDText m_money;
	
	public HUDText m_hurtBack;

	/// <summary>
	/// Each group has its own timer, so hurt, heal, info, money and each DOT kind are paced
	/// independently of one another.
	/// </summary>
	private TextQueue m_hurtQueue = new TextQueue();
	private TextQueue m_healQueue = new TextQueue();
	private TextQueue m_infoQueue = new TextQueue();
	private TextQueue m_dotQueue = new TextQueue();
	private TextQueue m_moneyQueue = new TextQueue();
	
	private TextQueue m_dotQueue1 = new TextQueue();
	private TextQueue m_dotQueue2 = new TextQueue();
	private TextQueue m_dotQueue3 = new TextQueue();
	private TextQueue m_dotQueue4 = new TextQueue();
	private TextQueue m_dotQueue5 = new TextQueue();
	
	void Update()
	{
		// UpdateByTime usually returns null, and ShowText ignores that.
		ShowText(m_hurtQueue.UpdateByTime(Time.deltaTime));
		ShowText(m_healQueue.UpdateByTime(Time.deltaTime));
		ShowText(m_infoQueue.UpdateByTime(Time.deltaTime));
		
		ShowText(m_moneyQueue.UpdateByTime(Time.deltaTime));
		
		ShowText(m_dotQueue.UpdateByTime(Time.deltaTime));
		ShowText(m_dotQueue1.UpdateByTime(Time.deltaTime));
		ShowText(m_dotQueue2.UpdateByTime(Time.deltaTime));
		ShowText(m_dotQueue3.UpdateByTime(Time.deltaTime));
		ShowText(m_dotQueue4.UpdateByTime(Time.deltaTime));
		ShowText(m_dotQueue5.UpdateByTime(Time.deltaTime));
	}

	/// <summary>
	/// 清除
	/// </summary>
	public void Clear()
	{
		m_hurtQueue.Clear();
		m_healQueue.Clear();
		m_infoQueue.Clear();
		m_moneyQueue.Clear();
		
		m_dotQueue.Clear();
		m_dotQueue1.Clear();
		m_dotQueue2.Clear();
		m_dotQueue3.Clear();
		m_dotQueue4.Clear();
		m_dotQueue5.Clear();
	}

	public void AddText(string text, Type type)
	{
		TextEntry textEntry = new TextEntry(text, type);

		// Heal, anger and hurt-back share one queue. Types with no case here create an entry but
		// show nothing.
		switch(type)
		{
			case Type.NormalHurt:
			case Type.CritHurt:
				ShowText(m_hurtQueue.AddTextEntry(textEntry));
				break;
			
			case Type.NormalHeal:
			case Type.CritHeal:
			case Type.Anger:
			case Type.HurtBack:
				ShowText(m_healQueue.AddTextEntry(textEntry));
				break;
			
			case Type.InfoGood:
			case Type.InfoBad:
				ShowText(m_infoQueue.AddTextEntry(textEntry));
				break;
			
			case Type.Money:
				ShowText(m_moneyQueue.AddTextEntry(textEntry));
				break;
			
			case Type.Dot:
				ShowText(m_dotQueue.AddTextEntry(textEntry));
				break;
			// Type.Dot+1 is 10 and Type.Dot+5 is 14, since Dot is 9.
			case Type.Dot+1:
				ShowText(m_dotQueue1.AddTextEntry(textEntry));
				break;
			case Type.Dot+2:
				ShowText(m_dotQueue2.AddTextEntry(textEntry));
				break;
			case Type.Dot+3:
				ShowText(m_dotQueue3.AddTextEntry(textEntry));
				break;
			case Type.Dot+4:
				ShowText(m_dotQueue4.AddTextEntry(textEntry));
				break;
			case Type.Dot+5:
				ShowText(m_dotQueue5.AddTextEntry(textEntry));
				break;
		}
	}

	private void ShowText(TextEntry textEntry)
	{
		if (textEntry == null)
			return;

		HUDText hudText = null;

		switch (textEntry.TextType)
		{
			case Type.NormalHurt:
				hudText = m_normalHurt;
				break;
			case Type.CritHurt:
				hudText = m_critHurt;
				break;
			case Type.NormalHeal:
				hudText = m_normalHeal;
				break;
			case Type.CritHeal:
				hudText = m_critHeal;
				break;
			
			case Type.InfoGood:
				hudText = m_infoGood;
				break;
			case Type.InfoBad:
				hudText = m_infoBad;
				break;
			
			case Type.Anger:
				hudText = m_anger;
				break;
			
			case Type.Money:
				hudText = m_money;
				break;
			
			case Type.HurtBack:
				hudText = m_hurtBack;
				break;
			
			case Type.Dot:
				hudText = m_added;
				break;
			case Type.Dot+1:
				hudText = m_bleed;
				break;
			case Type.Dot+2:
				hudText = m_poison;
				break;
			case Type.Dot+3:
				hudText = m_asshole3;
				break;
			case Type.Dot+4:
				hudText = m_asshole4;
				break;
			case Type.Dot+5:
				hudText = m_asshole5;
				break;
		}

		if (hudText != null)
		{
			// The second argument is true only for entries routed to the critical-hurt display.
			hudText.Add(textEntry.Text, hudText == m_critHurt, Color.white, 0.0f);
		}
	}

	
	/// <summary>
	/// Disposes the hurt, heal and DOT displays that are assigned, then returns this transform to
	/// the resource pool.
	/// </summary>
	public void Dispose()
	{
		if (m_normalHurt != null)
		{
			m_normalHurt.Dispose();
		}
		
		if (m_critHurt != null)
		{
			m_critHurt.Dispose();
		}
		
		if (m_normalHeal != null)
		{
			m_normalHeal.Dispose();
		}
		
		if (m_critHeal != null)
		{
			m_critHeal.Dispose();
		}
		
		if (m_added != null)
		{
			m_added.Dispose();
		}
		
		if (m_bleed != null)
		{
			m_bleed.Dispose();
		}
		
		if (m_poison != null)
		{
			m_poison.Dispose();
		}
		
		if (m_asshole3 != null)
		{
			m_asshole3.Dispose();
		}
		
		if (m_asshole4 != null)
		{
			m_asshole4.Dispose();
		}
		
		if (m_asshole5 != null)
		{
			m_asshole5.Dispose();
		}
		
		ResourcePoolManager.GetInstance().DespawnResource(transform);
	}
}
