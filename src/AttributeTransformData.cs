/// <summary>
/// A configuration record mapping one attribute to up to five target attributes, each with its own
/// proportion.
/// </summary>
public class AttributeTransformData
{
    public int m_iD;
    public string m_name = string.Empty;
    public int m_transformID1;
    public float m_proportion1;
    public int m_transformID2;
    public float m_proportion2;
    public int m_transformID3;
    public float m_proportion3;
    public int m_transformID4;
    public float m_proportion4;
    public int m_transformID5;
    public float m_proportion5;

    #region Transform
    public int GetID()
    {
        return m_iD;
    }

    #endregion
}
