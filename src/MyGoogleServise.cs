/*
 * Signs in to Google Play Games on start and reports achievements and scores only while signed in.
 * IsAuthentificate is set only by a successful sign-in callback, so a failed attempt leaves it
 * false and a later Authorizate call tries again.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class MyGoogleServise : MonoBehaviour
{

    public static bool IsAuthentificate;
    public static string[] achivements = new string[]
    {
        "ACHIEVEMENT_ID_PLACEHOLDER_1",
        "ACHIEVEMENT_ID_PLACEHOLDER_2",
        "ACHIEVEMENT_ID_PLACEHOLDER_3",
        "ACHIEVEMENT_ID_PLACEHOLDER_4",
        "ACHIEVEMENT_ID_PLACEHOLDER_5",
        "ACHIEVEMENT_ID_PLACEHOLDER_6",
        "ACHIEVEMENT_ID_PLACEHOLDER_7",
        "ACHIEVEMENT_ID_PLACEHOLDER_8",
        "ACHIEVEMENT_ID_PLACEHOLDER_9",
    }; //масив всех ачивок

    private void Start()
    {
        PlayGamesPlatform.Activate();
        Authorizate();
    }

    public static void Authorizate()
    {
        if (!IsAuthentificate)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    IsAuthentificate = true; //если получилось авторизации
                    
                }
            });
        }
    }

    /// <summary>
    /// Reports achievement i at 100 progress. Calls made before sign-in, or with i at or beyond the
    /// array length, do nothing.
    /// </summary>
    public static void ShowNewAchivement(int i)
    {
        if (IsAuthentificate)
        {
            if (i < achivements.Length)
            {
                Social.ReportProgress(achivements[i], 100, (bool success) => 
                {
                    if (success) //если ачивка успешно отослана
                    {
                        
                    }
                });
            }
        }
    }

    void ReportScoreExact(int score)
    {
        if (IsAuthentificate)
        {
            // Posts the score to the leaderboard id held in GPGSIds.
            Social.ReportScore(score, GPGSIds.leaderboard_score, (bool success) => {
                if (success)
                {
                    
                }
            });

          
        }
    }

}
