/// <summary>
/// A configuration record for one attribute, looked up by m_iD.
/// </summary>
public class AttributeConfigData
{
    public int m_iD;
    public string m_name  = string.Empty;
    public int m_attributeType;
    public string m_text = string.Empty;
    public float m_fightPoint;
    public int m_index;
    public int m_type;
    #region AttributeConfigData
    public int GetID()
    {
        return m_iD;
    }

    #endregion
  
}
