#region using


#endregion

namespace LanveLio.Euroglot
{
    /// <summary>
    /// Derives a numeric response from a challenge so both sides of a check can compute the same
    /// value.
    /// </summary>
    internal class ChallengeResponse
    {
        #region Public Methods

        internal static int Generate(int challenge)
        {
            var response = 513;
            challenge += 6123;

            // All arithmetic is unchecked int, so the products wrap around on overflow. The result
            // depends on that wrapping, so do not switch this code to checked or long.
            for (var i = 0; i < 51; i++)
            {
                response = ((response*555431) + challenge - 53134)*challenge*798698 - 153;

                challenge += --response;
            }
            return response;
        }

        internal static bool Check(int challenge, int response)
        {
            // A zero challenge or a zero response is always rejected, even if Generate would
            // produce a match.
            if (challenge != 0 && response != 0)
            {
                var generatedResponse = Generate(challenge);

                if (generatedResponse == response)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
