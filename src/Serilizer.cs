using System.IO;

/// <summary>
/// Turns the game's protobuf messages (tutorial.*, LorleLio.*, ProtoData.*) into their wire bytes and back.
/// </summary>
public static class Serilizer
{
    public static byte[] Serialize<T>(T message)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(stream, message);
            return stream.ToArray();
        }
    }

    public static T Deserialize<T>(byte[] data)
    {
        using (MemoryStream stream = new MemoryStream(data))
        {
            return ProtoBuf.Serializer.Deserialize<T>(stream);
        }
    }
}
