// Stand-in for Firebase for Unity's app object (Firebase.FirebaseApp): its dependencies are always there.
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available = 0,
        UnavailableOther = 7
    }

    public class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DependencyStatus.Available);
        }
    }
}
