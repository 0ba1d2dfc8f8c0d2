/*
 * Declares a read-only view of one player's statistics as ten getters: seven float measures of
 * sessions, spend and probabilities, and three int counts of days, purchases and sessions.
 */
namespace Com.Google.Android.Gms.Games.Stats {
    public partial interface PlayerStats  {
        float getAverageSessionLength();
        
        float getChurnProbability();
        
        int getDaysSinceLastPlayed();
        
        int getNumberOfPurchases();
        
        int getNumberOfSessions();
        
        float getSessionPercentile();
        
        float getSpendPercentile();
        
        float getSpendProbability();
        
        float getHighSpenderProbability();
        
        float getTotalSpendNext28Days();
    }
}
