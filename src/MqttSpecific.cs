/*
 * Declares an empty public class whose constructor takes no arguments and does nothing.
 */
using PairTradeAnalyser;


namespace PairTradeAnalyser
{
    public class MqttSpecific
    {
        public MqttSpecific()
        { 
            
        }


    }



}
