using System;

/// <summary>
/// Notification with a name fixed at construction and a body and type that can be changed later;
/// the shorter constructors pass null for what they omit. For new Message("Load"), ToString gives
/// "Notification Name: Load", "Body:null" and "Type:null" on three lines.
/// </summary>
public class Message: IMessage {
	public Message(string name): this(name, null, null){}
	
	public Message(string name, object body):this(name, body, null){}

    public Message(string name, object body, string type){
		m_name = name;
        m_body = body;
        m_type = type;
    }
    public override string ToString(){
        string msg = "Notification Name: " + Name;
        msg += "\nBody:" + ((Body == null ) ? "null" : Body.ToString());
        msg += "\nType:" + ((Type == null ) ? "null" : Type);
        return msg;
    }

    #region IMessage Members

    virtual public string Name
    {
    	get { return m_name; }
    }

    virtual public object Body
    {   
        get { return m_body; }
        set { m_body = value; }
    }

    virtual public string Type
    {
        get { return m_type; }
        set { m_type = value; }
    }

    #endregion
    private string m_name;
    private string m_type;
    private object m_body;
}
