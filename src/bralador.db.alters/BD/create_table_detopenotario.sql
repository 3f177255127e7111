CREATE TABLE `detopenotario_tmp`(
  `IdAdEnaje` int(11) DEFAULT NULL,
  `IdEmpresa` int(11) DEFAULT NULL,
  `IdOp` int(11) DEFAULT NULL,
  KEY `IdAdEnaje` (`IdAdEnaje`),
  KEY `IdEmpresa` (`IdEmpresa`),
  KEY `IdOp` (`IdOp`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci