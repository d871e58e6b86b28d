using UnityEngine;

// Sincroniza a cópia remota de um jogador; RigidAssign liga na cópia remota e desliga na do próprio peer
[System.Serializable]
public class NetworkRigidbody : MonoBehaviour
{
}
