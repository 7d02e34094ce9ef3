// Stand-in for the ROS TCP Connector and its Geometry messages. With no ROS endpoint here, Publish
// prints one line a message: the topic, then linear x, y, z, then angular x, y, z.
using System;

namespace Unity.Robotics.ROSTCPConnector
{
    public class ROSConnection
    {
        static ROSConnection instance;

        public static ROSConnection GetOrCreateInstance()
        {
            return instance ??= new ROSConnection();
        }

        public RosTopicState RegisterPublisher<T>(string topic, int queueSize)
        {
            return new RosTopicState(topic);
        }
    }

    public class RosTopicState
    {
        readonly string topic;

        public RosTopicState(string topic)
        {
            this.topic = topic;
        }

        public void Publish(object message)
        {
            Console.WriteLine($"{topic} {message}");
        }
    }
}

namespace RosMessageTypes.Geometry
{
    public class Vector3Msg
    {
        public double x;
        public double y;
        public double z;

        public override string ToString()
        {
            return $"({x:0.###}, {y:0.###}, {z:0.###})";
        }
    }

    public class TwistMsg
    {
        public Vector3Msg linear = new Vector3Msg();
        public Vector3Msg angular = new Vector3Msg();

        public override string ToString()
        {
            return $"linear {linear} angular {angular}";
        }
    }
}
